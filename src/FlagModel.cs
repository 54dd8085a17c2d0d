using Zalvevex.RPG.GameClient;

/// <summary>
/// Declared outside the Zalvevex.RPG.GameClient namespace, so this class lives in the global
/// namespace.
/// </summary>
public class FlagModel : BaseModel
{
    public FlagModel()
    {
    }

    public override void initModel(string[] data)
    {
        int i = 1;
        m_Id = int.Parse(data[i++]);
        Flag = data[i++];
        FlagPic = data[i++];
        CountryName = data[i++];
      
    }

    //国旗名称
    public string Flag { get; private set; }
    //国旗图片
    public string FlagPic { get; private set; }
    public string CountryName { get; private set; }
}

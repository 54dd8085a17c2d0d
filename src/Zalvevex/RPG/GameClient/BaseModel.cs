/*
 * Common base for the row models: each subclass overrides initModel to fill its fields and sets
 * m_Id, which getID returns.
 */
namespace Zalvevex.RPG.GameClient
{
    public class BaseModel
    {
        protected int m_Id;

        public BaseModel()
        {
        }

        /// <summary>
        /// 数据转换过滤器
        /// </summary>
        /// <param name="data"></param>
        public virtual void initModel(string[] data)
        {
        }

        public int getID()
        {
            return m_Id;
        }
    }
}

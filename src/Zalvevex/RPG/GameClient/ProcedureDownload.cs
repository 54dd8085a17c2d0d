using GameFramework;
using GameFramework.Event;
using GameFramework.Fsm;
using GameFramework.Procedure;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Loads every data sheet, with a loading background and tip on the loading screen.
    /// </summary>
    public class ProcedureDownload : ProcedureBase
    {
        protected internal override void OnEnter(IFsm<IProcedureManager> procedureOwner)
        {
            base.OnEnter(procedureOwner);
            GameEntry.Event.Subscribe(EventId.ModelLoadingSuccess, OnModelLoadingSuccess);
            GameEntry.Model.InitSystemData(string.Empty);
        }

        protected internal override void OnLeave(IFsm<IProcedureManager> procedureOwner, bool isShutdown)
        {
            GameEntry.Event.Unsubscribe(EventId.ModelLoadingSuccess, OnModelLoadingSuccess);
            base.OnLeave(procedureOwner, isShutdown);
        }

        private void OnModelLoadingSuccess(object sender, GameEventArgs e)
        {
            Log.Info("Data sheets loaded.");
            BackgroundManager.RandomTexture();
            var tips = GameEntry.Model.getModels<LoadingTipsModel>("loadingtips");
            if (tips.Count > 0)
            {
                var keys = new System.Collections.Generic.List<int>(tips.Keys);
                GameEntry.Loading.SetTips(GameEntry.Localization.GetString(tips[keys[UnityEngine.Random.Range(0, keys.Count)]].Dialog));
            }
        }
    }
}

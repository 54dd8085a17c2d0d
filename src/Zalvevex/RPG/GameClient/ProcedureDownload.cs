/*
 * Startup runs as a chain of three events. Loading the sheets leads to the connection, the
 * connection leads to the player-info request, and the arrival of the player data moves on to the
 * city. Each handler answers one step, so the steps happen only in that order.
 */
using GameFramework;
using GameFramework.Event;
using GameFramework.Fsm;
using GameFramework.Procedure;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Loads every data sheet, with a loading background and tip on the loading screen, then
    /// connects to the game server, asks for the player's data and goes on to the main city.
    /// </summary>
    public class ProcedureDownload : ProcedureBase
    {
        private IFsm<IProcedureManager> m_Owner;

        protected internal override void OnEnter(IFsm<IProcedureManager> procedureOwner)
        {
            base.OnEnter(procedureOwner);
            // This is kept because the handlers get no owner, and the last step needs it to change
            // state.
            m_Owner = procedureOwner;
            // All three handlers are subscribed before loading starts below, so no event in the
            // chain can arrive unheard.
            GameEntry.Event.Subscribe(EventId.ModelLoadingSuccess, OnModelLoadingSuccess);
            GameEntry.Event.Subscribe(EventId.ServerConnected, OnServerConnected);
            GameEntry.Event.Subscribe(EventId.UpdatePlayerData, OnPlayerData);
            GameEntry.Model.InitSystemData(string.Empty);
        }

        protected internal override void OnLeave(IFsm<IProcedureManager> procedureOwner, bool isShutdown)
        {
            GameEntry.Event.Unsubscribe(EventId.ModelLoadingSuccess, OnModelLoadingSuccess);
            GameEntry.Event.Unsubscribe(EventId.ServerConnected, OnServerConnected);
            GameEntry.Event.Unsubscribe(EventId.UpdatePlayerData, OnPlayerData);
            base.OnLeave(procedureOwner, isShutdown);
        }

        private void OnServerConnected(object sender, GameEventArgs e)
        {
            GameEntry.Network.Send("player.get.info", new CSPlayerInfo());
        }

        private void OnPlayerData(object sender, GameEventArgs e)
        {
            ChangeState<ProcedureMain>(m_Owner);
        }

        private void OnModelLoadingSuccess(object sender, GameEventArgs e)
        {
            Log.Info("Data sheets loaded.");
            BackgroundManager.RandomTexture();
            var tips = GameEntry.Model.getModels<LoadingTipsModel>("loadingtips");
            if (tips.Count > 0)
            {
                var keys = new System.Collections.Generic.List<int>(tips.Keys);
                // A tip is picked at random. Integer Range leaves out its upper bound, so with 3
                // tips the index is 0, 1 or 2. The Count check above keeps an empty sheet from
                // indexing an empty list.
                GameEntry.Loading.SetTips(GameEntry.Localization.GetString(tips[keys[UnityEngine.Random.Range(0, keys.Count)]].Dialog));
            }

            // Connecting only after the sheets are loaded keeps the chain in order, and
            // OnServerConnected follows.
            GameEntry.Network.Connect();
        }
    }
}

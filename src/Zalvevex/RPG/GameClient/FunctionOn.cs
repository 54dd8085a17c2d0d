using UnityEngine;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Which of the game's features are open to the player: GameEntry.FunctionOn. A feature is a
    /// row of the "switch" sheet keyed by its function id ("1001" chat, "1005" summon...), and it
    /// is open while its switch is on, this client's version lies within the row's versions and
    /// the player has reached the row's level.
    /// </summary>
    public class FunctionOn : GameFrameworkComponent
    {
        /// <summary>
        /// A version cell that sets no bound.
        /// </summary>
        private const string NoVersion = "-1";

        /// <summary>
        /// Whether the feature is open. A function id without a "switch" row (or before the
        /// sheets have loaded) is closed.
        /// </summary>
        public bool FunOn(string functionId)
        {
            SwitchModel model = GetSwitchModel(functionId);
            if (model == null || !IsSwitchedOn(model))
            {
                return false;
            }

            return GameEntry.Data.User.UserLevel >= model.Level;
        }

        /// <summary>
        /// The tip saying why the feature is closed: the row's tip with its opening level, for
        /// example "D_Function_Close_1006" with "10"; a feature that is switched off, outside this
        /// client's versions or without a row gets the plain "not available" tip.
        /// </summary>
        public string FunCloseTips(string functionId)
        {
            SwitchModel model = GetSwitchModel(functionId);
            if (model == null || !IsSwitchedOn(model) || string.IsNullOrEmpty(model.Tips))
            {
                return GameEntry.Localization.GetString("D_Message_UnFunction");
            }

            return GameEntry.Localization.GetString(model.Tips, model.Level.ToString());
        }

        /// <summary>
        /// Whether currentVersion lies from openVersion (included) up to closeVersion (excluded).
        /// Versions are compared part by part on '.', as numbers, so "1.10.0" is above "1.9.2";
        /// "-1" or an empty bound sets no bound.
        /// </summary>
        public static bool CheckVersionOpen(string openVersion, string closeVersion, string currentVersion)
        {
            if (!IsNoVersion(openVersion) && CompareVersion(currentVersion, openVersion) < 0)
            {
                return false;
            }

            if (!IsNoVersion(closeVersion) && CompareVersion(currentVersion, closeVersion) >= 0)
            {
                return false;
            }

            return true;
        }

        private static SwitchModel GetSwitchModel(string functionId)
        {
            int id;
            if (!int.TryParse(functionId, out id))
            {
                return null;
            }

            return GameEntry.Model.getModel<SwitchModel>("switch", id);
        }

        private static bool IsSwitchedOn(SwitchModel model)
        {
            return model.SwitchOn && CheckVersionOpen(model.Version, model.CloseVersion, Application.version);
        }

        private static bool IsNoVersion(string version)
        {
            return string.IsNullOrEmpty(version) || version.Trim() == NoVersion;
        }

        /// <summary>
        /// Negative when a is below b, 0 when equal, positive when above. Missing parts count as
        /// 0 ("1.2" equals "1.2.0"), and a part that is not a number counts as 0 too.
        /// </summary>
        private static int CompareVersion(string a, string b)
        {
            string[] partsA = (a ?? string.Empty).Trim().Split('.');
            string[] partsB = (b ?? string.Empty).Trim().Split('.');
            int count = System.Math.Max(partsA.Length, partsB.Length);
            for (int i = 0; i < count; i++)
            {
                int valueA = 0;
                int valueB = 0;
                if (i < partsA.Length)
                {
                    int.TryParse(partsA[i], out valueA);
                }

                if (i < partsB.Length)
                {
                    int.TryParse(partsB[i], out valueB);
                }

                if (valueA != valueB)
                {
                    return valueA < valueB ? -1 : 1;
                }
            }

            return 0;
        }
    }
}

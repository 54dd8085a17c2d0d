/*
 * Turns a table name plus one split CSV row into the matching model object. BuildSystemModel picks
 * the model type by exact name, then lets that model read its own columns through initModel.
 * ModelManager.FormatMetaData calls it once per data row, passing the table name taken from the
 * CSV file name. Rows with an empty id cell and unknown table names both yield null.
 */
using UnityEngine;
using UnityEngine.Networking;

namespace Zalvevex.RPG.GameClient
{
    public class ModelBuilder
    {
        public ModelBuilder()
        {

        }

        /// <summary>
        /// Precondition: data has at least two cells, because data[1] is read before anything else;
        /// a one-cell array throws IndexOutOfRangeException. Any parse error inside initModel
        /// propagates to the caller.
        /// </summary>
        public static BaseModel BuildSystemModel(string modelName, string[] data)
        {
            // Column 1 holds the id. An empty id returns null before any type is chosen.
            // FormatMetaData already skips such rows, so this check only matters for callers that
            // do not.
            if (data[1] == string.Empty)
            {
                return null;
            }
            BaseModel Model = null;

            // Names are compared with ==, so the match is case-sensitive and "Hero" matches
            // nothing. Several names differ from their type: "petmod" builds PetModel, "arevent"
            // builds AREventModel and "story_character" builds StoryCharacterModel. A new table
            // needs a branch here and its name in ModelManager's file list before InitSystemData
            // will load it.
            if (modelName == "chapter") Model = new ChapterModel();
            else if (modelName == "phase") Model = new PhaseModel();
            else if (modelName == "hero") Model = new HeroModel();
            else if (modelName == "lead") Model = new LeadModel();
            else if (modelName == "skill") Model = new SkillModel();
            else if (modelName == "system") Model = new SystemModel();
            else if (modelName == "monster") Model = new MonsterModel();
            else if (modelName == "effect") Model = new EffectModel();
            else if (modelName == "status") Model = new StatusModel();
            else if (modelName == "staradd") Model = new StaraddModel();
            else if (modelName == "mod") Model = new ModModel();
            else if (modelName == "item") Model = new ItemModel();
            else if (modelName == "summon") Model = new SummonModel();
			else if (modelName == "payment") Model = new PaymentModel();
			else if (modelName == "mixture") Model = new MixtureModel();
            else if (modelName == "push") Model = new PushModel();
			else if (modelName == "herocommon") Model = new HeroCommonModel();
			else if (modelName == "skin") Model = new SkinModel();
            else if (modelName == "tutorial") Model = new TutorialModel();
            else if (modelName == "shop") Model = new ShopModel();
            else if (modelName == "task") Model = new TaskModel();
            else if (modelName == "loadingtips") Model = new LoadingTipsModel();
            else if (modelName == "switch") Model = new SwitchModel();
            else if (modelName == "activity") Model = new ActivityModel();
            else if (modelName == "activitystage") Model = new ActivityStageModel();
            else if (modelName == "equipment") Model = new EquipmentModel();
            else if (modelName == "equipstatus") Model = new EquipStatusModel();
            else if (modelName == "equipset") Model = new EquipSetModel();
            else if (modelName == "story") Model = new StoryModel();
            else if (modelName == "equiplevel") Model = new EquipLevelModel();
            else if (modelName == "arenareward") Model = new ArenaRewardModel();
            else if (modelName == "story_character") Model = new StoryCharacterModel();
            else if (modelName == "story_character_show") Model = new StoryCharacterShowModel();
            else if (modelName == "story_dialogue") Model = new StoryDialogueModel();
            else if (modelName == "trialreward") Model = new TrialRewardModel();
            else if (modelName == "loadingbackground") Model = new LoadingBackgroundModel();
            else if (modelName == "headshow") Model = new HeadShowModel();
            else if (modelName == "arevent") Model = new AREventModel();
            else if (modelName == "shoppage") Model = new ShopPageModel();
            else if (modelName == "petmod") Model = new PetModel();
            else if (modelName == "petdata") Model = new PetDataModel();
            else if (modelName == "home") Model = new HomeModel();
            else if (modelName == "homequest") Model = new HomequestModel();
            else if (modelName == "homequestlist") Model = new HomequestlistModel();
            else if (modelName == "hometax") Model = new HometaxModel();
            else if(modelName == "challengereward") Model = new ChallengeRewardModel();
            else if (modelName == "npchero") Model = new NpcHeroModel();
            else if (modelName == "flag") Model = new FlagModel();
            else if (modelName == "unlock") Model = new UnlockModel();


            // An unmatched name leaves Model null. It is returned without calling initModel, and
            // FormatMetaData then stores that null under the row's id.
            if (Model != null)
            {
                Model.initModel(data);
            }
            return Model;
        }

        public static BaseModel BuildUserModel(string modelName, string modelData)
        {
            BaseModel Model = null;

            return Model;
        }


    }
}

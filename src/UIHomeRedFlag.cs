/*
 * Static red-dot checks for the home screen, each reading home, user and time data from GameEntry
 * to answer whether a building can be unlocked or upgraded, a tax can be collected, or a quest is
 * new or finished. Building requirements come from the "home" model table looked up by type and
 * level, and tax limits come from "hometax" looked up by castle level. Errors inside the checks
 * are caught and read as false, and checkAllHomeFlag ORs the checks so the first true one ends the
 * evaluation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Zalvevex.RPG.GameClient;
using Debug = UnityEngine.Debug;

public class UIHomeRedFlag
{

    public static bool checkBuildingLevelUp(int _buildingType)
    {

        try
        {
            var level = 0;
            // Type 1 reads the castle level and type 2 the quest building level; any other type
            // stays at level 0.
            if (_buildingType == 1)
            {
                level = GameEntry.Data.Home.HomeCastles.Level;
            }
            if (_buildingType == 2)
            {
                level = GameEntry.Data.Home.HomeQuestBuildingLevel;
            }

            // The row at the building's current level supplies the lord level and cost compared
            // below; with no such row the answer is false.
            HomeModel HModel = GetModel(_buildingType, level);
            if (HModel == null)
            {
                return false;
            }
            //等级、矿石够
            if (HModel.LordLevel<=GameEntry.Data.User.UserLevel&&HModel.CostNum<=GameEntry.Data.User.Gold)
            {
               return true;
            }
            return false;

        }
        catch (Exception)
        {
            return false;
        }
    }


    public static bool checkBuildingUnLock()
    {

        try
        {

            // Rows at level 0 are used here; a building counts as unlockable while its level is
            // below 1 and the user's level reaches that row's LordLevel.
            HomeModel castleModel = GetModel(1, 0);
            HomeModel questModel = GetModel(2, 0);

            if ((GameEntry.Data.Home.HomeCastles.Level < 1 && castleModel != null && castleModel.LordLevel <= GameEntry.Data.User.UserLevel)
           ||
                (questModel != null && questModel.LordLevel <= GameEntry.Data.User.UserLevel && GameEntry.Data.Home.HomeQuestBuildingLevel < 1)
            )
            {
                return true;
            }
            return false;

        }
        catch (Exception)
        {
            return false;
        }
    }

    //检测自己建筑能否收税
    public static bool checkBuildingTax()
    {

        try
        {
            var castle=GameEntry.Data.Home.HomeCastles;
            HometaxModel taxModel = GameEntry.Model.getModel<HometaxModel>("hometax",GameEntry.Data.Home.HomeCastles.Level);
            if (taxModel==null)
            {
                return false;
            }
            // A tax kind counts only when its timer is already past the current global time, the
            // table allows more collections than the castle has used, and the table value is
            // positive. Example: basic 3, baseCount 1 and an elapsed baseTime give true.
            if ((castle.baseTime-GameEntry.Data.Time.currentGlobalTime< 0 && taxModel.basic-castle.baseCount > 0 && taxModel.basic > 0) ||
                (castle.luxuriesTim - GameEntry.Data.Time.currentGlobalTime < 0 && taxModel.luxury - castle.luxuriesCount > 0 && taxModel.luxury > 0) ||
                (castle.tradeTime - GameEntry.Data.Time.currentGlobalTime < 0 && taxModel.trade - castle.tradeCount > 0 && taxModel.trade> 0)
            )
            {
                return true;
            }
            return false;
        }
        catch (Exception)
        {
            return false;
        }
    }

    public static bool checkAllBuildingLevelUp() //检测所有建筑有无可升级红点
    {
        return checkBuildingLevelUp(1) || checkBuildingLevelUp(2);
    }


    public static bool checkAllHomeFlag()
    {
        try
        {
            return checkBuildingTax() || checkBuildingUnLock() || checkAllBuildingLevelUp()||checkHaveNewOrCompleteQuest();
        }
        catch (Exception)
        {
            return false;
        }
    }

    public static bool checkHaveNewOrCompleteQuest()
    {
        try
        {
            var quests = GameEntry.Data.Home.HomeQuests;
            for (int i = 0; i < quests.Count; i++)
            {
                if (quests[i].Status == HomeQuest.QuestStatus.New)
                {
                    return true;
                } 
                // A started quest is treated as complete once the current global time exceeds its
                // RemainTime.
                if (quests[i].Status == HomeQuest.QuestStatus.Start && GameEntry.Data.Time.currentGlobalTime > quests[i].RemainTime)
                {
                    return true;
                } 
            }
            return false;
        }
        catch (Exception)
        {
            return false;
        }
    }

    //通过建筑类型(1城建/2全能)、建筑等级， 返回建筑model
    private static HomeModel GetModel(int _type,int level)
    {
        // Linear scan over a copy of the table's keys, returning the first row matching both level
        // and type, or null when none does.
        var models = GameEntry.Model.getModels<HomeModel>("home");
        var keys = new List<int>(models.Keys);
        for (int i = 0; i < keys.Count; i++)
        {
            var model = models[keys[i]];
            if (model.Level == level && model.Type == _type)
            {
                return model;
            }
        }
        return null;
    }
}

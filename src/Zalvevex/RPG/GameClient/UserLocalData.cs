/*
 * Keeps a set of equipment ids flagged as new and persists it per user as one semicolon-joined
 * string under a key made from the user id. InitLocalData clears and rebuilds the set from that
 * string; UpdateNewEquips adds or removes one id and rewrites the whole string only when the set
 * actually changes. Both read the user id through GameEntry.Data.User.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    public class UserLocalData:IDataContainer
    {
        public UserLocalData()
        {
            NewEquips = new Dictionary<string, string>();
        }

        public void InitLocalData()
        {
            NewEquips.Clear();
            string localDataKeyForNewEquip =
                GameEntry.Data.User.UserId.ToString() + "_new.equip";
            string data = CommonUtils.GetLocalData(localDataKeyForNewEquip, string.Empty);
            // An empty stored string means no ids; splitting it would add an empty key.
            if (data != string.Empty)
            {
                string[] splitStrs = data.Split(';');
                for (int i = 0; i < splitStrs.Length; i++)
                {
                    // Add throws if the stored string repeats an id.
                    NewEquips.Add(splitStrs[i], string.Empty);
                }
            }
        }
        public Dictionary<string, string> NewEquips { get; private set; }
        public void UpdateNewEquips(string equipId,bool isDelete)
        {
            bool contains = NewEquips.ContainsKey(equipId);
            bool needUpdate = false;
            if (isDelete)
            {
                if (contains)
                {
                    needUpdate = true;
                    NewEquips.Remove(equipId);
                }
            }
            else
            {
                if (!contains)
                {
                    needUpdate = true;
                    NewEquips.Add(equipId, string.Empty);
                }
            }
            // Writing is skipped for a repeated add or for a delete of an absent id.
            if (needUpdate)
            {
                string localDataKeyForNewEquip =
                GameEntry.Data.User.UserId.ToString() + "_new.equip";
                string contents = string.Empty;
                List<string> strIdList = new List<string>(NewEquips.Keys);
                for (int i=0;i<strIdList.Count;i++)
                {
                    if (i > 0)
                    {
                        contents += ";";
                    }
                    contents += strIdList[i];
                }
                CommonUtils.SetLocalData(localDataKeyForNewEquip, contents);
            }
        }
    }
}

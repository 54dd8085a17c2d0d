/*
 * Loads the client's CSV data tables through the resource system and keeps them in memory as
 * models indexed by table name and id. Awake fixes the table list and copies it into a pending
 * list, and InitSystemData starts asynchronous loads. Each success callback parses one file with
 * FormatMetaData, stores the container and removes that name from the pending list. The
 * ModelLoadingSuccess event fires once the pending list is empty. Lookups lower-case the table
 * name and only see tables whose load has already completed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityGameFramework.Runtime;
using GameFramework.Resource;

namespace Zalvevex.RPG.GameClient
{
    public class ModelManager : GameFrameworkComponent
    {
        /// <summary>
        /// Per-table store mapping a row id to its model. It can hold null models for rows whose
        /// table name ModelBuilder does not recognise.
        /// </summary>
        class ModelContainer
        {
            private Dictionary<int, BaseModel> m_Models;
            public ModelContainer()
            {
                m_Models = new Dictionary<int, BaseModel>();
            }

            /// <summary>
            /// The first row wins: a repeated id is ignored, so with two rows of id 5 the earlier
            /// row's model stays.
            /// </summary>
            public void AddModel(int Id, BaseModel model)
            {
                if (m_Models.ContainsKey(Id))
                {
                    return;
                }
                m_Models.Add(Id, model);
            }

            /// <summary>
            /// Returns null when the id is absent or the stored model is not a T, because as yields
            /// null instead of throwing.
            /// </summary>
            public T GetModel<T>(int Id) where T : BaseModel
            {
                if (m_Models.ContainsKey(Id))
                {
                    return m_Models[Id] as T;
                }
                return null;
            }

            /// <summary>
            /// Copies every entry into a new dictionary typed as T. Entries that are not a T are
            /// kept as null values, not dropped, and changes to the result do not affect the
            /// container.
            /// </summary>
            public Dictionary<int, T> GetModels<T>() where T : BaseModel
            {
                Dictionary<int, T> models = new Dictionary<int, T>();
                List<int> keys = new List<int>(m_Models.Keys);
                for (int i = 0; i < keys.Count;i++)
                {
                    T model = m_Models[keys[i]] as T;
                    models.Add(keys[i],model);
                }
                return models;
            }
        }

        /// <summary>
        /// Asset folder put in front of each table name, so "hero" loads from
        /// Assets/Main/DataTables/hero.csv.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every table that InitSystemData loads when it is given an empty name.
        /// </summary>
        private List<string> fileList;
        /// <summary>
        /// Pending loads: one entry per listed name, each removed as its file finishes.
        /// ModelLoadingSuccess fires when the list becomes empty.
        /// </summary>
        private List<string> tempList;

        /// <summary>
        /// Parsed tables, keyed by the file name without folder or extension.
        /// </summary>
        Dictionary<string, ModelContainer> localDataPool;

        /// <summary>
        /// Must run before InitSystemData, because it creates the lists and the pool that the loads
        /// and lookups use.
        /// </summary>
        protected internal override void Awake()
        {
            filePath = "Assets/Main/DataTables/";
            fileList = new List<string>();
            tempList = new List<string>();
            localDataPool = new Dictionary<string, ModelContainer>();

            fileList.Add("chapter");
            fileList.Add("phase");
            fileList.Add("hero");
            fileList.Add("skill");
            fileList.Add("system");
            fileList.Add("monster");
            fileList.Add("lead");
            fileList.Add("effect");
            fileList.Add("status");
            fileList.Add("staradd");
            fileList.Add("mod");
            fileList.Add("item");
            fileList.Add("summon");
            fileList.Add("mixture");
            fileList.Add("push");
            fileList.Add("herocommon");
            fileList.Add("skin");
            fileList.Add("tutorial");
            fileList.Add("shop");
            fileList.Add("task");
            
            fileList.Add("loadingtips");

            fileList.Add("switch");
            fileList.Add("activity");
            fileList.Add("activitystage");
            fileList.Add("equipment");
            fileList.Add("equipstatus");
            fileList.Add("equipset");
            fileList.Add("story");
            fileList.Add("equiplevel");
            fileList.Add("arenareward");
            fileList.Add("story_character");
            fileList.Add("story_character_show");
            fileList.Add("story_dialogue");
            fileList.Add("trialreward");

            fileList.Add("loadingbackground");
            fileList.Add("headshow");
            fileList.Add("arevent");
            fileList.Add("shoppage");
            fileList.Add("homequestlist");
            fileList.Add("petmod");
            fileList.Add("petdata");
            fileList.Add("home");
            fileList.Add("homequest");
            fileList.Add("homequestlist");
            fileList.Add("hometax");
            fileList.Add("challengereward");
            fileList.Add("npchero");
            fileList.Add("flag");
            fileList.Add("unlock");
            

            // The pending list starts as a copy of the whole table list, even when InitSystemData
            // later loads only one file. The finish event therefore waits until a load has
            // completed for every entry.
            tempList.AddRange(fileList);
        }

        /// <summary>
        /// Returns null when the table has not loaded yet, the id is absent, or the model is not a
        /// T. The name is matched case-insensitively by lower-casing it.
        /// </summary>
        public T getModel<T>(string name, int ID) where T: BaseModel
        {
            T data = null;
            string name2 = name.ToLower();
            if(localDataPool.ContainsKey(name2))
            {
                data = localDataPool[name2].GetModel<T>(ID);
            }
            return data;
        }

        /// <summary>
        /// Unlike getModel, this indexes the pool directly. A table that has not finished loading
        /// throws KeyNotFoundException instead of returning null.
        /// </summary>
        public Dictionary<int, T> getModels<T>(string name) where T : BaseModel
        {
            
            return localDataPool[name.ToLower()].GetModels<T>();
        }

        /// <summary>
        /// 将字符串ids转成Id列表
        /// 再通过Id列表读取对应的model
        /// </summary>
        public List<List<T>> getModelList<T>(string name, string data) where T : BaseModel
        {
            // For example, "3;7|9" gives [[model 3, model 7], [model 9]]. Ids with no model are
            // skipped, but their group is still added, possibly empty. Every id must parse as an
            // int, so an empty string throws FormatException.
            List<List<T>> list = new List<List<T>>();
            string[] IDs = data.Split('|');
            for (int i = 0; i < IDs.Length; i++)
            {
                string[] ID = IDs[i].Split(';');
                List<T> list1 = new List<T>();
                for (int j = 0; j < ID.Length; j++)
                {
                    T model = getModel<T>(name.ToLower(), int.Parse(ID[j]));
                    if (model != null)
                    {
                        list1.Add(model);
                    }
                }
                list.Add(list1);
            }
            return list;
        }

        /// <summary>
        /// An empty name loads every listed table, and any other name loads just that file. Loading
        /// is asynchronous, so the data is only available after the callbacks have run.
        /// </summary>
        public void InitSystemData(string fileName)
        {
            if (fileName != string.Empty)
            {
                LoadCsvData(fileName);
            }
            else
            {
                for (int i = 0; i < fileList.Count; i++)
                {
                    LoadCsvData(fileList[i]);
                }
            }
            
        }

        /// <summary>
        /// Success callback for one table asset. The table name comes from the asset path:
        /// "Assets/Main/DataTables/hero.csv" becomes "hero.csv", then "hero".
        /// </summary>
        private void OnLoadDataSuccess(string assetName, object asset, float duration, object userData)
        {
            TextAsset table = asset as TextAsset;
            string[] str = assetName.Split('/');
            string name = str[str.Length - 1].Split('.')[0];
            // This assignment replaces any container from an earlier load of the same table.
            localDataPool[name] = FormatMetaData(table, name);
            // Remove drops a single occurrence, so each completed load clears one pending entry.
            tempList.Remove(name);
            if(tempList.Count == 0)
            {
                GameEntry.Event.Fire(EventId.ModelLoadingSuccess, new CommonEventArgs((int)ModelFinish.Finish));
            }
        }

        private ModelContainer FormatMetaData(TextAsset datatable,string name)
        {
            // Splits on '\n' only. A trailing '\r' from CRLF files is removed by the Trim below.
            string[] rows = datatable.text.Split('\n');
            ModelContainer modelContainer = new ModelContainer();
            for (int i = 0; i < rows.Length; i++)
            {
                // The first three lines are skipped and never become models.
                if (i < 3)
                {
                    continue;
                }
                if (rows[i] == string.Empty)
                {
                    continue;
                }
                // Trim works on the whole line. A line of just "\r" passes the empty check above,
                // trims to "", splits into one cell and is then dropped by the length check. Cells
                // are split on every comma with no quoting, so a cell cannot contain a comma.
                string strTemp = rows[i].Trim();
                string[] data = strTemp.Split(',');
                if (data.Length < 2)
                {
                    continue;
                }
                if (data[1] == string.Empty)
                {
                    continue;
                }
                // Column 1 is the id. A non-numeric id throws FormatException and aborts the parse
                // of the whole table.
                int ID = int.Parse(data[1]);
                // The container key and the id each shown model stores in initModel come from the
                // same data[1] cell.
                BaseModel model = ModelBuilder.BuildSystemModel(name, data);
                modelContainer.AddModel(ID, model);
            }
            return modelContainer;
        }

        private void LoadCsvData(string name)
        {
            string assetName = filePath + name + ".csv";
            // If the framework entry is unavailable, the load is skipped with an error log. That
            // table then never leaves the pending list, and ModelLoadingSuccess does not fire.
            if (GameEntry.IsAvailable)
            {
                GameEntry.Resource.LoadAsset(assetName, new LoadAssetCallbacks(OnLoadDataSuccess));
            }
            else
            {
                Debug.LogError("GameEntry.IsAvailable is false");
            }
        }

        #region 商店
        /// <summary>
        /// Keeps the payment entries with Shelve 1 and Type 1, orders them by Order from highest to
        /// lowest, and hands the list to the payment data store. The name "Payment" is lower-cased
        /// to "payment", so that table must already be in the pool or getModels throws.
        /// </summary>
        private void LoadPaymentInfo()
        {
            Dictionary<int, PaymentModel> PayInfoDic = GameEntry.Model.getModels<PaymentModel>("Payment");
            List<PaymentModel> PayInfoList = new List<PaymentModel>();
            List<int> PayInfoKeys = new List<int>(PayInfoDic.Keys);
            for (int i = 0; i < PayInfoDic.Count; i++)
            {
                if (PayInfoDic[PayInfoKeys[i]].Shelve == 1 && PayInfoDic[PayInfoKeys[i]].Type == 1)
                {
                    PayInfoList.Add(PayInfoDic[PayInfoKeys[i]]);
                }
            }
            // Comparing b to a gives descending order, so orders 3, 1, 2 become 3, 2, 1.
            PayInfoList.Sort((PaymentModel a, PaymentModel b) =>
            {
                return b.Order.CompareTo(a.Order);
            });
            GameEntry.Data.Payment.Update(PayInfoList);
        }
        #endregion
    }
}

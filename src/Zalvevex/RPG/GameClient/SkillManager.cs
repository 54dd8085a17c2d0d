/*
 * Spawns skill effects under the "UI Root" object and switches its camera's culling mask.
 * ShowEffect stores the two positions it gets in static fields, then for type 1 or 2 loads a
 * prefab from Resources. It does so only if "UI Root" has no child of that prefab's name, and it
 * returns 1 when it creates one. showCameraEffect finds a child of the "path" object by index and,
 * when one is found, sets the mask.
 */
using System;
using UnityEngine;


namespace  Zalvevex.RPG.GameClient
{
    public class SkillManager
    {
        /// <summary>
        /// Overwritten by every ShowEffect call, so these hold the latest call's positions.
        /// </summary>
        public static Vector3 currentPos1;
        public static Vector3 currentPos2;

        public static void showCameraEffect(int index)
        {
            GameObject skillObj = GameObject.Find("path");
            GameFramework.Log.Info("PATH INDEX:" + index);
            // Children are numbered from zero, so index 3 looks up the child named "2".
            Transform sTransform = skillObj.transform.FindChild((index - 1).ToString());
            if (sTransform != null)
            {
                GameObject obj = GameObject.Find("UI Root");
                GameObject camObj = obj.transform.FindChild("Camera").gameObject;
                Camera cam = camObj.GetComponent<Camera>();
                cam.cullingMask = 256;
            }

        }

        public static int ShowEffect(int skillType, Vector3 pos1, Vector3 pos2)
        {
            // Stays 0 for any skillType other than 1 or 2, and when the named child already
            // exists.
            int created = 0;
            currentPos1 = pos1;
            currentPos2 = pos2;
            GameObject obj = GameObject.Find("UI Root");

            
            switch(skillType)
            {
                case 1:
                    
                    
                    Transform distortTransform = obj.transform.FindChild("distortPre");
                    if (distortTransform == null)
                    {
                        GameObject distortPrefab = (GameObject)UnityEngine.Resources.Load("distortPre", typeof(GameObject));
                        GameObject distortObj = UnityEngine.Object.Instantiate(distortPrefab);
                        distortObj.transform.SetParent(obj.transform);
                        // Scale is set to 1 after SetParent, which by default keeps world scale
                        // and so would change local scale under a scaled parent.
                        distortObj.transform.localScale = new Vector3(1, 1, 1);
                        created = 1;
                    }
                    break;
                case 2:
                    Transform skillTransform = obj.transform.FindChild("skill_zhuahen");
                    if (skillTransform == null)
                    {
                        GameObject skillPrefab = (GameObject)UnityEngine.Resources.Load("skill_zhuahen", typeof(GameObject));
                        GameObject skillObj = UnityEngine.Object.Instantiate(skillPrefab);
                        skillObj.transform.SetParent(obj.transform);
                        skillObj.transform.localScale = new Vector3(1, 1, 1);
                        created = 1;
                        // EffectComplete is fired right after the case 2 prefab is created, not
                        // when its effect ends.
                        GameEntry.Event.Fire(EventId.EffectComplete, new EffectCompleteEventArgs());
                    }
                    break;
            }
            return created;
        }
    }
}

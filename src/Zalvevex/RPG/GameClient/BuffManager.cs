/*
 * Keeps the buffs on one entity in a dictionary keyed by buff id, with at most one buff per id,
 * and answers lookups by buff id or by effect id.
 */
using System.Collections.Generic;
using GameFramework;
using GameFramework.DataTable;
using UnityEngine;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    public class BuffManager
    {
        private Dictionary<int, Buff> m_BuffPool;
        private Entity m_Owner;

        public BuffManager(Entity Owner)
        {
            m_Owner = Owner;
            m_BuffPool = new Dictionary<int, Buff>();
        }

        public void AddBuff(int BuffId, Buff buff)
        {
            // A second add with an existing id is ignored, so the first buff stays.
            if (!m_BuffPool.ContainsKey(BuffId))
            {
                m_BuffPool.Add(BuffId, buff);
            }
        }

        public void RemoveBuff(int BuffId)
        {
            m_BuffPool.Remove(BuffId);
        }

        public Dictionary<int, Buff> GetAllBuffs()
        {
            // Returns the live dictionary, so changes made by callers affect this manager.
            return m_BuffPool;
        }

        public bool HasBuff(int BuffId)
        {
            if (m_BuffPool.ContainsKey(BuffId))
            {
                return true;
            }

            return false;
        }

        public bool HasBuffEffect(int effectId)
        {
            bool find = false;
            // Linear scan that returns true on the first buff whose EffectId matches.
            foreach (var buff in m_BuffPool.Values)
            {
                if (buff.EffectId == effectId)
                {
                    find = true;
                    break;
                }
            }

            return find;
        }

        private GameObject tmpBuffObj = null;
    }
}

// Stand-in for the Unity Game Framework (not here): the entity component. It shows an entity from
// its prefab (a model is art, which is not here: a missing prefab is a blank placeholder object)
// under the group's root, with the logic script asked for, and raises ShowEntitySuccess; it finds
// and hides shown entities by id.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace UnityGameFramework.Runtime
{
    public sealed class EntityComponent : GameFrameworkComponent
    {
        private readonly Dictionary<int, Entity> m_Entities = new Dictionary<int, Entity>();
        private readonly Dictionary<string, EntityGroup> m_Groups = new Dictionary<string, EntityGroup>();

        public void ShowEntity<T>(int entityId, string entityAssetName, string entityGroupName, object userData = null) where T : EntityLogic
        {
            if (HasEntity(entityId))
            {
                throw new GameFramework.GameFrameworkException(string.Format("Entity id '{0}' is already exist.", entityId));
            }

            // The whole show happens within this call, ShowEntitySuccess included, whereas the
            // framework loads the asset asynchronously and shows the entity later.
            GameObject instance = Prefab.Build(entityAssetName) ?? new GameObject();
            instance.name = Path.GetFileNameWithoutExtension(entityAssetName);
            instance.transform.SetParent(GroupRoot(entityGroupName), false);
            Entity entity = instance.AddComponent<Entity>();
            entity.Id = entityId;
            entity.EntityAssetName = entityAssetName;
            // A group name not seen before gets a new group here; the framework throws for a group
            // that was not added first.
            entity.EntityGroup = GetEntityGroup(entityGroupName);
            T logic = instance.GetComponent<T>() ?? instance.AddComponent<T>();
            m_Entities[entityId] = entity;
            instance.SetActive(true);
            logic.OnInit(userData);
            logic.OnShow(userData);
            GameEntry.GetComponent<EventComponent>().Fire(this, new ShowEntitySuccessEventArgs(entity, typeof(T), userData));
        }

        public bool HasEntity(int entityId)
        {
            Entity entity;
            return m_Entities.TryGetValue(entityId, out entity) && entity != null;
        }

        public Entity GetEntity(int entityId)
        {
            Entity entity;
            return m_Entities.TryGetValue(entityId, out entity) && entity != null ? entity : null;
        }

        public void HideEntity(int entityId)
        {
            Entity entity = GetEntity(entityId);
            if (entity == null)
            {
                throw new GameFramework.GameFrameworkException(string.Format("Can not find entity '{0}'.", entityId));
            }

            m_Entities.Remove(entityId);
            if (entity.Logic != null)
            {
                entity.Logic.OnHide(null);
            }

            // The object is destroyed at the end of the frame, not kept for reuse, and no hide
            // event is raised as the framework does.
            Destroy(entity.gameObject);
        }

        public EntityGroup GetEntityGroup(string entityGroupName)
        {
            EntityGroup group;
            if (!m_Groups.TryGetValue(entityGroupName, out group))
            {
                group = new EntityGroup(entityGroupName);
                m_Groups.Add(entityGroupName, group);
            }

            return group;
        }

        private Transform GroupRoot(string entityGroupName)
        {
            Transform root = transform.Find(entityGroupName);
            if (root == null)
            {
                root = new GameObject(entityGroupName).transform;
                root.SetParent(transform, false);
            }

            return root;
        }
    }
}

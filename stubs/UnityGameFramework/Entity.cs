// Stand-in for the Unity Game Framework (not here): a shown entity (a model in the scene) and the
// script that runs it.
using GameFramework.Entity;
using UnityEngine;

namespace UnityGameFramework.Runtime
{
    public sealed class Entity : MonoBehaviour, IEntity
    {
        public int Id { get; internal set; }

        public string EntityAssetName { get; internal set; }

        public IEntityGroup EntityGroup { get; internal set; }

        public EntityLogic Logic
        {
            get
            {
                return GetComponent<EntityLogic>();
            }
        }
    }

    /// <summary>
    /// The script of an entity, told when it is shown and hidden.
    /// </summary>
    public abstract class EntityLogic : MonoBehaviour
    {
        public Entity Entity
        {
            get
            {
                return GetComponent<Entity>();
            }
        }

        protected internal virtual void OnInit(object userData)
        {
        }

        protected internal virtual void OnShow(object userData)
        {
        }

        protected internal virtual void OnHide(object userData)
        {
        }
    }

    /// <summary>
    /// A named group that entities are shown in.
    /// </summary>
    public sealed class EntityGroup : IEntityGroup
    {
        public EntityGroup(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public sealed class ShowEntitySuccessEventArgs : GameFramework.Event.GameEventArgs
    {
        public ShowEntitySuccessEventArgs(Entity entity, System.Type entityLogicType, object userData)
        {
            Entity = entity;
            EntityLogicType = entityLogicType;
            UserData = userData;
        }

        public override int Id
        {
            get
            {
                return (int)EventId.ShowEntitySuccess;
            }
        }

        public Entity Entity { get; private set; }

        public System.Type EntityLogicType { get; private set; }

        public object UserData { get; private set; }
    }
}

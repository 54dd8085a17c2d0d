// Stand-in for the Behavior Designer plug-in (not here): a behaviour asset: tasks run in sequence.
// Its asset file is plain text here (Parse), not the editor's serialized data.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime
{
    public class ExternalBehavior : UnityEngine.Object
    {
        private readonly List<Task> m_Tasks = new List<Task>();
        private readonly Dictionary<string, SharedVariable> m_Variables = new Dictionary<string, SharedVariable>();

        /// <summary>
        /// The root tasks, run one after another; an empty list is a behaviour that ends at once.
        /// The task objects are the asset's own, so one tree at a time should run it.
        /// </summary>
        public List<Task> Tasks
        {
            get
            {
                return m_Tasks;
            }
        }

        /// <summary>
        /// Sets the behaviour's shared variable of this name; a name the tasks do not bind is
        /// ignored.
        /// </summary>
        public void SetVariableValue(string name, object value)
        {
            SharedVariable variable;
            if (m_Variables.TryGetValue(name, out variable))
            {
                variable.SetValue(value);
            }
        }

        /// <summary>
        /// Reads an asset's text: one root task a line, the task type's full name and then its
        /// fields as name=value. A shared variable field is bound to the behaviour's variable of
        /// that name, which every task naming it shares; other fields take the value itself. Blank
        /// lines and lines starting with # are skipped.
        /// </summary>
        public static ExternalBehavior Parse(string text)
        {
            ExternalBehavior behavior = new ExternalBehavior();
            foreach (string line in text.Split('\n'))
            {
                string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0 || words[0].StartsWith("#", StringComparison.Ordinal))
                {
                    continue;
                }

                Type type = Type.GetType(words[0], true);
                Task task = (Task)Activator.CreateInstance(type);
                for (int i = 1; i < words.Length; i++)
                {
                    string[] pair = words[i].Split('=');
                    FieldInfo field = type.GetField(pair[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (typeof(SharedVariable).IsAssignableFrom(field.FieldType))
                    {
                        SharedVariable variable;
                        if (!behavior.m_Variables.TryGetValue(pair[1], out variable))
                        {
                            variable = (SharedVariable)Activator.CreateInstance(field.FieldType);
                            behavior.m_Variables.Add(pair[1], variable);
                        }

                        field.SetValue(task, variable);
                    }
                    else
                    {
                        field.SetValue(task, Convert.ChangeType(pair[1], field.FieldType, CultureInfo.InvariantCulture));
                    }
                }

                behavior.m_Tasks.Add(task);
            }

            return behavior;
        }
    }
}

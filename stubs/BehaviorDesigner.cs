// Stand-in for Behavior Designer (BehaviorDesigner.Runtime): a behaviour tree reduced to its named variables.
using System.Collections.Generic;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    /// <summary>
    /// A tree variable's value.
    /// </summary>
    public class SharedVariable
    {
        internal object value;

        public object GetValue()
        {
            return value;
        }
    }

    /// <summary>
    /// A behaviour tree's variables by name; it runs no tasks.
    /// </summary>
    public class BehaviorTree : MonoBehaviour
    {
        readonly Dictionary<string, SharedVariable> _variables = new Dictionary<string, SharedVariable>();

        /// <summary>
        /// Null for a variable that was never set.
        /// </summary>
        public SharedVariable GetVariable(string name)
        {
            return _variables.TryGetValue(name, out var variable) ? variable : null;
        }

        public void SetVariableValue(string name, object value)
        {
            if (!_variables.TryGetValue(name, out var variable))
            {
                _variables[name] = variable = new SharedVariable();
            }

            variable.value = value;
        }
    }
}

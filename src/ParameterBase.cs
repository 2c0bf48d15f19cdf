/*
 * Shared base for device settings. It holds the line label and the flag, set by subclasses on
 * assignment, that decides whether the setting is written out.
 */
using System;

namespace ESMConfigurator
{
    class ParameterBase
    {
        protected string label;
        protected bool isEnabled;

        public ParameterBase(string name)    { label = name; }
        protected bool TryExtractValue(string text, out string value)
        {
            // Ordinal prefix match that includes "=": label "APN" takes "internet" from
            // "APN=internet" but matches nothing in "APNUser=x".
            value = text.StartsWith(label + "=", StringComparison.Ordinal) ? text.Substring(label.Length + 1) : null;
            return value != null;
        }
        public string Label { get { return label; } }
        public virtual bool Validate(string text)    { return true; }
        public virtual string Serialize()    { return null; }
        public virtual bool TryAssign(string text)    { return true; }
    }
}

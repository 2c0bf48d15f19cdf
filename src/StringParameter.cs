/*
 * Holds one text device setting with a maximum length, taking it from a "label=value" line and
 * writing it back unchanged. Both a parsed line and a direct assignment go through Validate, so
 * null or overlong text is never stored.
 */
using System;

namespace ESMConfigurator
{
    partial class StringParameter : ParameterBase
    {
        private string value;
        private string defaultValue;
        private int maxLength;
        public StringParameter(string name, string defaultValue, int maxLength) : base(name)
        {
            this.defaultValue = defaultValue;
            this.maxLength = maxLength;
            value = defaultValue;
        }
        public override bool Validate(string text)    { return text != null && text.Length <= maxLength; }
        public override string Serialize()    { return isEnabled ? label + "=" + value : null; }
        public override bool TryAssign(string text)
        {
            string valueText;
            if (!TryExtractValue(text, out valueText) || !Validate(valueText))
            {
                return false;
            }
            Value = valueText;
            return true;
        }
        public string Value
        {
            get { return value; }
            set
            {
                if (!Validate(value))
                {
                    // Direct assignment throws instead of returning false, with a message that
                    // names the limit. TryAssign avoids the throw by validating first; for
                    // example, with a limit of 4, "12345" simply returns false.
                    throw new ArgumentException("Не более " + maxLength + " символов");
                }
                this.value = value;
                isEnabled = true;
            }
        }
    }
}

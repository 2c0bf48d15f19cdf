/*
 * Holds one signed 16-bit device setting: it parses the value from a "label=value" line and writes
 * it back with invariant-culture digits. The value is written only once it has been set through
 * Value or through a line that parsed successfully.
 */
using System.Globalization;

namespace ESMConfigurator
{
    partial class ShortParameter : ParameterBase
    {
        private short value;
        private short defaultValue;
        public ShortParameter(string name, short defaultValue) : base(name) { this.defaultValue = defaultValue; value = defaultValue; }
        /// <summary>
        /// A leading minus is accepted, so "-150" parses. Text outside −32768 to 32767, or text
        /// with spaces, fails and leaves the value unchanged.
        /// </summary>
        public override bool Validate(string text)    { short parsed; return short.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out parsed); }
        public override string Serialize()    { return isEnabled ? label + "=" + value.ToString(CultureInfo.InvariantCulture) : null; }
        public override bool TryAssign(string text)
        {
            string valueText;
            if (!TryExtractValue(text, out valueText) || !Validate(valueText))
            {
                return false;
            }
            Value = short.Parse(valueText, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
            return true;
        }
        public short Value { get { return value; } set { this.value = value; isEnabled = true; } }
    }
}

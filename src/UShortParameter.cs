/*
 * Holds one unsigned 16-bit device setting: it parses the value from a "label=value" line and
 * writes it back with invariant-culture digits. The value is written only once it has been set
 * through Value or through a line that parsed successfully.
 */
using System.Globalization;

namespace ESMConfigurator
{
    partial class UShortParameter : ParameterBase
    {
        private ushort value;
        private ushort defaultValue;
        public UShortParameter(string name, ushort defaultValue) : base(name) { this.defaultValue = defaultValue; value = defaultValue; }
        /// <summary>
        /// "65535" passes and "65536" fails. A leading "+" is accepted, but spaces are not, so "
        /// 80" leaves the value unchanged.
        /// </summary>
        public override bool Validate(string text)    { ushort parsed; return ushort.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out parsed); }
        public override string Serialize()    { return isEnabled ? label + "=" + value.ToString(CultureInfo.InvariantCulture) : null; }
        public override bool TryAssign(string text)
        {
            string valueText;
            if (!TryExtractValue(text, out valueText) || !Validate(valueText))
            {
                return false;
            }
            Value = ushort.Parse(valueText, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
            return true;
        }
        public ushort Value { get { return value; } set { this.value = value; isEnabled = true; } }
    }
}

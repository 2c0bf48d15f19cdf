/*
 * Exposes the device's configuration as typed, annotated properties for a property browser and
 * converts it to and from line-based "label=value" text. A response is parsed line by line into a
 * private ParameterCollection. Each property getter and setter then reaches its parameter through
 * Parameter<T>, which uses the property's own name as the label. Setting a property marks its
 * parameter as assigned, so ReadResponse writes back only settings that were parsed or edited, in
 * the collection's order. The nested converters change how booleans, ushort numbers and the CAN
 * speed are shown and typed in the browser.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace ESMConfigurator
{
    class DeviceSettings
    {
        /// <summary>
        /// Owned by this instance and created in the constructor before any property can use it.
        /// </summary>
        private ParameterCollection parameters;


        /// <summary>
        /// With null or empty text nothing is assigned, so ReadResponse returns an empty string
        /// until a property is set.
        /// </summary>
        public DeviceSettings(string text)        { parameters = new ParameterCollection(); ProcessResponse(text); }
        public void ProcessResponse(string response)
        {
            if (string.IsNullOrEmpty(response))
            {
                return;
            }
            // Splitting on both CR and LF and dropping empty entries handles "\r\n", "\n" and
            // blank lines the same way.
            foreach (string line in response.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // The label is the text before the first "=". "APN=a=b" looks up "APN" and stores
                // "a=b", while a line with no "=" is looked up whole and then fails TryAssign. For
                // example, "CallAttempts=3" finds the byte parameter and sets it to 3.
                ParameterBase parameter = parameters.FindParameter(line.Split('=')[0]);
                if (parameter != null)
                {
                    // The result is ignored, so unknown labels and values that fail validation
                    // keep the earlier value and assigned state.
                    parameter.TryAssign(line);
                }
            }
        }
        public string ReadResponse()    { return parameters.ToText(); }

        /// <summary>
        /// The parameter labelled with the calling property's name.
        /// </summary>
        private T Parameter<T>([CallerMemberName] string name = null) where T : ParameterBase
        {
            // CallerMemberName supplies the property's name from inside its getter or setter. If
            // no parameter has that label, the cast yields null and the caller's member access
            // throws; if the parameter is of another type, the cast throws InvalidCastException.
            return (T)parameters.FindParameter(name);
        }


        /// <summary>
        /// The parameter caps the PIN at 4 characters and does not check which characters they are.
        /// A longer value makes the setter throw ArgumentException.
        /// </summary>
        [DisplayName("PIN-код")]
        [Description("PIN-код GSM-модуля: 4 цифры")]
        [Category("Доступ")]
        public string GsmPin { set { Parameter<StringParameter>().Value = value; }  get { return Parameter<StringParameter>().Value; } }


        /// <summary>
        /// Stored as a BoolParameter, so it is written as "UsePINInMenu=1" or "UsePINInMenu=0"; the
        /// converter shows it as Да or Нет.
        /// </summary>
        [Category("Доступ")]
        [DisplayName("Использовать PIN-код в меню")]
        [Description("Вводить PIN-код при входе в меню Блокировка и Настройки")]
        [TypeConverter(typeof(BoolTextConverter))]
        public bool UsePINInMenu { set { Parameter<BoolParameter>().Enabled = value; }  get { return Parameter<BoolParameter>().Enabled; } }


        /// <summary>
        /// Each phone number is limited to 16 characters by its parameter, and null is rejected the
        /// same way as overlong text.
        /// </summary>
        [Category("Доступ")]
        [DisplayName("Абонент 1")]
        [Description("Телефон первого абонента. Первый абонент является основным в системе: он может регистрировать других абонентов")]
        public string UserNumber1 { set { Parameter<StringParameter>().Value = value; }  get { return Parameter<StringParameter>().Value; } }


        [Category("Доступ")]
        [DisplayName("Абонент 2")]
        [Description("Телефон второго абонента")]
        public string UserNumber2 { set { Parameter<StringParameter>().Value = value; } get { return Parameter<StringParameter>().Value; } }


        [Category("Доступ")]
        [DisplayName("Абонент 3")]
        [Description("Телефон третьего абонента")]
        public string UserNumber3 { set { Parameter<StringParameter>().Value = value; } get { return Parameter<StringParameter>().Value; } }


        [Category("Доступ")]
        [DisplayName("Абонент 4")]
        [Description("Телефон четвертого абонента")]
        public string UserNumber4 { set { Parameter<StringParameter>().Value = value; } get { return Parameter<StringParameter>().Value; } }


        [Category("Оповещения")]
        [DisplayName("Использовать SMS для оповещения")]
        [Description("Использовать SMS для отправки тревожних оповещений")]
        [TypeConverter(typeof(BoolTextConverter))]
        public bool UseSMS { set { Parameter<BoolParameter>().Enabled = value; } get { return Parameter<BoolParameter>().Enabled; } }


        [Category("Оповещения")]
        [DisplayName("Пересылать принятые SMS")]
        [Description("Пересылать принятые SMS на телефон Абонент 1")]
        [TypeConverter(typeof(BoolTextConverter))]
        public bool SMSRedirection { set { Parameter<BoolParameter>().Enabled = value; } get { return Parameter<BoolParameter>().Enabled; } }


        /// <summary>
        /// Any byte from 0 to 255 is stored. A device line with a larger number or with a space
        /// fails parsing and is ignored.
        /// </summary>
        [Category("Оповещения")]
        [DisplayName("Попыток дозвона при оповещении")]
        [Description("Количество попыток дозвона при тревожном оповещении, если абонент занят, не доступен или не поднял трубку")]
        public byte CallAttempts { set { Parameter<ByteParameter>().Value = value; } get { return Parameter<ByteParameter>().Value; } }



        /// <summary>
        /// The converter limits the browser to 0, 500 and 100 and shows 0 as "Авто". The stored and
        /// written value is still the plain number, for example "CanSpeed=0".
        /// </summary>
        [Category("Подключение")]
        [DisplayName("Скорость CAN")]
        [Description("Скорость CAN-шины автомобиля: Авто, 500, 100")]
        [TypeConverter(typeof(CanSpeedConverter))]
        public ushort CanSpeed { set { Parameter<UShortParameter>().Value = value; } get { return Parameter<UShortParameter>().Value; } }


        /// <summary>
        /// UShortConverter allows surrounding spaces in typed text, so " 42 " becomes 42.
        /// </summary>
        [Category("Подключение")]
        [DisplayName("Идентификатор CAN")]
        [Description("Идентификатор GSM-модуля в CAN-шине автомобиля")]
        [TypeConverter(typeof(UShortConverter))]
        public ushort CanModuleId { set { Parameter<UShortParameter>().Value = value; } get { return Parameter<UShortParameter>().Value; } }


        /// <summary>
        /// Held in a ByteParameter, which accepts 0 to 255; neither the setter nor the parameter
        /// applies a narrower range.
        /// </summary>
        [Description("Чувствительность датчика удара:\n 0 - датчик выключен,\n 1 - минимальная,\n 9 - максимальная")]
        [DisplayName("Чувствительность: удар")]
        [Category("Охрана")]
        public byte KickSens { set { Parameter<ByteParameter>().Value = value; } get { return Parameter<ByteParameter>().Value; } }


        [Description("Чувствительность датчика перемещения:\n 0 - датчик выключен,\n 1 - минимальная,\n 9 - максимальная")]
        [DisplayName("Чувствительность: перемещение")]
        [Category("Охрана")]
        public byte MoveSens { set { Parameter<ByteParameter>().Value = value; } get { return Parameter<ByteParameter>().Value; } }


        [Description("Чувствительность датчика подъема:\n 0 - датчик выключен,\n 1 - минимальная,\n 9 - максимальная")]
        [DisplayName("Чувствительность: подъем")]
        [Category("Охрана")]
        public byte SlopeSens { set { Parameter<ByteParameter>().Value = value; } get { return Parameter<ByteParameter>().Value; } }


        /// <summary>
        /// Millivolts as an unsigned 16-bit value, so at most 65535 mV. It is written with
        /// invariant digits, so 12000 becomes "BatteryLowVoltage=12000".
        /// </summary>
        [Description("Напряжение низкого заряда батареи в милливольтах")]
        [DisplayName("Напряжение низкого заряда батареи, мв")]
        [Category("Другое")]
        [TypeConverter(typeof(UShortConverter))]
        public ushort BatteryLowVoltage { set { Parameter<UShortParameter>().Value = value; } get { return Parameter<UShortParameter>().Value; } }


        /// <summary>
        /// Signed so that a negative correction can be stored. A module showing 12150 mV on a 12000
        /// mV battery gives 12000 − 12150 = −150, written as "BatteryVoltageCalibration=-150".
        /// </summary>
        [Description("Напряжение калибровки батареи в милливольтах. Расчитывается как разница между реальным напряжением на аккумуляторе и напряжением, отображаемым модулем")]
        [DisplayName("Калибровка напряжения батареи, мв")]
        [Category("Другое")]
        public short BatteryVoltageCalibration { set { Parameter<ShortParameter>().Value = value; } get { return Parameter<ShortParameter>().Value; } }


        /// <summary>
        /// Its parameter caps the USSD text at 16 characters.
        /// </summary>
        [Description("Команда USSD, передаваемая мобильному оператору для запроса баланса")]
        [DisplayName("Команда запроса баланса")]
        [Category("Доступ")]
        public string Balans { set { Parameter<StringParameter>().Value = value; } get { return Parameter<StringParameter>().Value; } }



        /// <summary>
        /// Defaults to "internet", but that default is written out only after the property has been
        /// set or parsed.
        /// </summary>
        [Description("APN оператора мобильной связи (оператор - обычное значение):\rMegafon - internet")]
        [DisplayName("APN")]
        [Category("Сеть")]
        public string APN { set { Parameter<StringParameter>().Value = value; } get { return Parameter<StringParameter>().Value; } }


        [Description("Имя пользователя APN оператора мобильной связи (оператор - обычное значение):\rMegafon - пустой")]
        [DisplayName("APN пользователь")]
        [Category("Сеть")]
        public string APNUser { set { Parameter<StringParameter>().Value = value; } get { return Parameter<StringParameter>().Value; } }


        [Description("Пароль пользователя APN оператора мобильной связи (оператор - обычное значение):\rMegafon - пустой")]
        [DisplayName("APN пароль")]
        [Category("Сеть")]
        public string APNPassword { set { Parameter<StringParameter>().Value = value; } get { return Parameter<StringParameter>().Value; } }


        [Description("Основной сервер DNS (обычно 8.8.8.8)")]
        [DisplayName("DNS 1")]
        [Category("Сеть")]
        public string PrimaryDNS { set { Parameter<StringParameter>().Value = value; } get { return Parameter<StringParameter>().Value; } }


        [Description("Запасной сервер DNS (обычно 8.8.4.4)")]
        [DisplayName("DNS 2")]
        [Category("Сеть")]
        public string SecondaryDNS { set { Parameter<StringParameter>().Value = value; } get { return Parameter<StringParameter>().Value; } }


        [Description("Использовать SSL при обмене по GPRS")]
        [DisplayName("Использовать шифрование")]
        [Category("Сеть")]
        [TypeConverter(typeof(BoolTextConverter))]
        public bool IPUseSSL { set { Parameter<BoolParameter>().Enabled = value; } get { return Parameter<BoolParameter>().Enabled; } }


        /// <summary>
        /// Up to 32 characters; a longer host name makes the setter throw.
        /// </summary>
        [Description("Адрес или имя сервера")]
        [DisplayName("Адрес сервера")]
        [Category("Сеть")]
        public string IPServerAddress { set { Parameter<StringParameter>().Value = value; } get { return Parameter<StringParameter>().Value; } }


        /// <summary>
        /// Port numbers from 0 to 65535 fit a ushort exactly, and the converter trims spaces before
        /// parsing.
        /// </summary>
        [Description("Номер порта сервера")]
        [DisplayName("Порт сервера")]
        [Category("Сеть")]
        [TypeConverter(typeof(UShortConverter))]
        public ushort IPServerPort { set { Parameter<UShortParameter>().Value = value; } get { return Parameter<UShortParameter>().Value; } }


        [Description("Имя пользователя на сервере")]
        [DisplayName("Имя пользователя")]
        [Category("Сеть")]
        public string IPServerUser { set { Parameter<StringParameter>().Value = value; } get { return Parameter<StringParameter>().Value; } }


        [Description("Пароль пользователя на сервере")]
        [DisplayName("Пароль пользователя")]
        [Category("Сеть")]
        public string IPServerPassword { set { Parameter<StringParameter>().Value = value; } get { return Parameter<StringParameter>().Value; } }



        /// <summary>
        /// Shows booleans as "Да" or "Нет" and reads those words back. Any other text or value type
        /// falls through to BooleanConverter, so "True" still parses.
        /// </summary>
        private class BoolTextConverter : BooleanConverter
        {
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == typeof(string) && value is bool)
                {
                    return (bool)value ? "Да" : "Нет";
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }
            public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            {
                if ("Да".Equals(value) || "Нет".Equals(value))
                {
                    return "Да".Equals(value);
                }
                return base.ConvertFrom(context, culture, value);
            }
        }

        /// <summary>
        /// Trims typed text and parses it with the given culture using NumberStyles.Integer. Bad
        /// text throws FormatException, and a value such as "70000" throws OverflowException.
        /// </summary>
        private class UShortConverter : UInt16Converter
        {
            public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            {
                string text = value as string;
                if (text != null)
                {
                    return ushort.Parse(text.Trim(), NumberStyles.Integer, culture);
                }
                return base.ConvertFrom(context, culture, value);
            }
        }

        /// <summary>
        /// Exclusive standard values turn the field into a fixed choice of 0, 500 and 100. Only 0
        /// gets a display name; the others are shown as their digits.
        /// </summary>
        private class CanSpeedConverter : UInt16Converter
        {
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return true; }
            public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) { return new StandardValuesCollection(new ushort[] { 0, 500, 100 }); }

            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                // Only the ushort 0 maps to "Авто"; 500 is shown as "500" by the base converter.
                if (destinationType == typeof(string) && value is ushort && (ushort)value == 0)
                {
                    return "Авто";
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }
            public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            {
                // Reverse of ConvertTo, so choosing "Авто" stores 0. Other text, such as "500", is
                // parsed by UInt16Converter.
                if ("Авто".Equals(value))
                {
                    return (ushort)0;
                }
                return base.ConvertFrom(context, culture, value);
            }
        }

    }
}

using System;
using System.Collections.Generic;

namespace FenteDor.Param
{
    /// <summary>
    /// Класс, описывающий одну запись конфигурации
    /// </summary>
    public class ParamItem
    {
        /// <summary>
        /// ID записи
        /// </summary>
        public int ID { get; private set; }
        /// <summary>
        /// Тип записи(перечисление Param)
        /// </summary>
        public Param Type { get; private set; }
        /// <summary>
        /// Заголовок записи
        /// </summary>
        public string Caption { get; private set; }
        /// <summary>
        /// Значение записи по умолчанию
        /// </summary>
        public Dictionary<int, string> Default { get; set; }
        /// <summary>
        /// Код записи в TLV по спецификации
        /// </summary>
        public int? TLVCode { get; private set; }
        /// <summary>
        /// Вложенные записи конфигурации - только для типов Folder и Array
        /// </summary>
        public ParamItem[] Params { get; private set; }

        /// <summary>
        /// Конструктор для параметра типа Folder или Array.
        /// Для записей типа Array указываются только вложенные записи, но их может быть несколько.
        /// </summary>
        public ParamItem(int id, Param type, string caption, Dictionary<int, string> def,
                         int? tlvCode = null, ParamItem[] prams = null)
        {
            ID = id;
            Type = type;
            Caption = caption;
            Default = def;
            TLVCode = tlvCode;
            // The array is stored as passed, not copied, so later changes by the caller show
            // through Params.
            Params = prams;
        }
        /// <summary>
        /// Конструктор для параметра типа DateTime
        /// </summary>
        public ParamItem(int id, Param type, string caption, DateTime def,
                         int? tlvCode = null, ParamItem[] prams = null)
        {
            ID = id;
            Type = type;
            Caption = caption;
            // The DateTime default is stored as text under key 0, formatted with the current
            // culture, so the stored string depends on the machine's regional settings.
            Default = new Dictionary<int, string>() { { 0, def.ToString() } };
            TLVCode = tlvCode;
            Params = prams;
        }
        /// <summary>
        /// Конструктор для параметра типа String
        /// </summary>
        public ParamItem(int id, Param type, string caption, string def,
                         int? tlvCode = null, ParamItem[] prams = null)
        {
            ID = id;
            Type = type;
            Caption = caption;
            // Key 0 holds the single default value; the dictionary form is kept so Folder and
            // Array entries can pass several keyed defaults through the first constructor.
            Default = new Dictionary<int, string>() { { 0, def } };
            TLVCode = tlvCode;
            Params = prams;
        }
        /// <summary>
        /// Конструктор для параметра типа CheckBox
        /// </summary>
        public ParamItem(int id, Param type, string caption, int def,
                         int? tlvCode = null, ParamItem[] prams = null)
        {
            ID = id;
            Type = type;
            Caption = caption;
            // The CheckBox default is stored as its integer text, for example 1 becomes "1", under
            // key 0.
            Default = new Dictionary<int, string>() { { 0, def.ToString() } };
            TLVCode = tlvCode;
            Params = prams;
        }
        /// <summary>
        /// Конструктор для параметра типа Numeric
        /// </summary>
        public ParamItem(int id, Param type, string caption, double def,
                         int? tlvCode = null, ParamItem[] prams = null)
        {
            ID = id;
            Type = type;
            Caption = caption;
            // The double is formatted with the current culture, so 1.5 may become "1,5" on a
            // machine whose decimal separator is a comma.
            Default = new Dictionary<int, string>() { { 0, def.ToString() } };
            TLVCode = tlvCode;
            Params = prams;
        }
    }
}

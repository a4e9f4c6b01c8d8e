/*
 * Byte codes for why the ФН did or did not check a marking code, each with Russian text in its
 * Description.
 */
using System.ComponentModel;

namespace FenteDor.Enums
{
    public enum MarkingFiscalReason : byte
    {
        /// <summary>
        /// Checked is the zero value, so a defaulted field of this type reads as Checked.
        /// </summary>
        [Description("КМ проверен в ФН")]
        Checked = 0x00,
        [Description("КМ данного типа не подлежит проверке в ФН")]
        NotSupported = 0x01,
        [Description("ФН не содержит ключ проверки кода проверки этого КМ")]
        NoKeys = 0x02,
        [Description("Проверка невозможна из-за отсутствия AI GS1 91 и/или 92 или их формат неверный")]
        Invalid_GS1 = 0x03,
        [Description("Проверка КМ в ФН невозможна по иной причине")]
        Another = 0x04,
    }
}

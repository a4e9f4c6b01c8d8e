/*
 * Shared holder for registration parameters read from the device. Instance creates it lazily,
 * ParseFromDevice fills its properties from a reply frame and sets WasLoaded, and Clear discards
 * it so that the next Instance access starts empty.
 */
using System.Linq;
using FenteDor.Type;

namespace TerminalFAUtility.Cashe
{
    /// <summary>
    /// Параметры регистрации, прочитанные из ККТ (GET_FULL_REGISTER_PARAMS), до вызова Clear.
    /// </summary>
    public class RegistrationCache
    {
        private static RegistrationCache instance;

        public static RegistrationCache Instance
        {
            get { return instance ?? (instance = new RegistrationCache()); }
        }

        /// <summary>
        /// References obtained before Clear still point to the old object and keep its data.
        /// </summary>
        public static void Clear()
        {
            instance = null;
        }

        public bool WasLoaded { get; private set; }

        public string OrgName { get; private set; }
        public string OrgAddress { get; private set; }
        public string OrgPlace { get; private set; }
        public string OfdINN { get; private set; }
        public string OfdName { get; private set; }
        public string Automat { get; private set; }
        public string SenderMail { get; private set; }
        public int Agent { get; private set; }
        public int WorkMode { get; private set; }
        public string OrgINN { get; private set; }
        public string RNM { get; private set; }
        public int TaxMode { get; private set; }

        /// <summary>
        /// Разбирает кадр ответа: тэги с 5-го байта до CRC.
        /// </summary>
        public void ParseFromDevice(byte[] frame)
        {
            // Each record is a 2-byte tag, a 2-byte length and the value, and the loop runs while
            // a 4-byte header fits before the last two bytes. For a 20-byte frame, a record at
            // offset 5 with length 3 moves i to 12, and the next header then needs 16 <= 18.
            for (var i = 5; i + 4 <= frame.Length - 2;)
            {
                int tag = (int)UINT32.GetInt(frame.Skip(i).Take(2).ToArray());
                int len = (int)UINT32.GetInt(frame.Skip(i + 2).Take(2).ToArray());
                byte[] value = frame.Skip(i + 4).Take(len).ToArray();
                string text = ASCII.GetString(value);
                // Both readings are made for every record and the switch keeps the one its tag
                // needs. Unlisted tags are skipped, and a repeated tag overwrites the earlier
                // value.
                int mask = (int)UINT32.GetInt(value);

                switch (tag)
                {
                    case 1048: OrgName = text; break;
                    case 1009: OrgAddress = text; break;
                    case 1187: OrgPlace = text; break;
                    case 1017: OfdINN = text; break;
                    case 1046: OfdName = text; break;
                    case 1036: Automat = text; break;
                    case 1117: SenderMail = text; break;
                    case 1057: Agent = mask; break;
                    case 9999: WorkMode = mask; break;
                    case 1018: OrgINN = text; break;
                    case 1037: RNM = text; break;
                    case 1062: TaxMode = mask; break;
                }

                i += len + 4;
            }

            // Set even when no known tag was found.
            WasLoaded = true;
        }
    }
}

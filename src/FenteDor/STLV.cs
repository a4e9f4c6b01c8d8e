/*
 * Plain data holder pairing a parameter ID with an optional first length byte and an optional
 * parent ID.
 */
namespace FenteDor
{
    public class STLV
    {
        public int ParamID { get; set; }
        public int? FirstLengthByte { get; set; }
        public int? ParentID { get; set; }

        public STLV(int paramID, int? firstLengthByte, int? parentID)
        {
            ParamID = paramID;
            FirstLengthByte = firstLengthByte;
            ParentID = parentID;
        }
    }
}

namespace FenteDor
{
    public class STLV
    {
        public int ParamID { get; set; }
        /// <summary>
        /// Both nullable values need a HasValue check before use.
        /// </summary>
        public int? FirstLentByte { get; set; }
        public int? ParentID { get; set; }

        public STLV(int paramID, int? firstLentByte, int? parentID)
        {
            ParamID = paramID;
            FirstLentByte = firstLentByte;
            ParentID = parentID;
        }
    }
}

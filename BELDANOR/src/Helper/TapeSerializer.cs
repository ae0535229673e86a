using BELDANOR.Enums;

namespace BELDANOR.Helper
{
    /// <summary>
    /// One-digit codes of the tape orientation (column X30), as the other serializers store enums.
    /// </summary>
    public static class TapeSerializer
    {
        public static string SerializeOrientation(TapeOrientation orientation)
        {
            if (orientation == TapeOrientation.Horizontal) return "0";
            if (orientation == TapeOrientation.Vertical) return "1";
            if (orientation == TapeOrientation.xVertical) return "2";
            return "0";
        }

        public static TapeOrientation DeserializeOrientation(string orientation)
        {
            if (orientation == "0") return TapeOrientation.Horizontal;
            if (orientation == "1") return TapeOrientation.Vertical;
            if (orientation == "2") return TapeOrientation.xVertical;
            return TapeOrientation.Horizontal;
        }
    }
}

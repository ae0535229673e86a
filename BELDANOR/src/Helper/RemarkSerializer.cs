using BELDANOR.Enums;

namespace BELDANOR.Helper
{
    /// <summary>
    /// Codes of a remark's state (X13) and display (X16): the position of the value in its enum.
    /// </summary>
    public static class RemarkSerializer
    {
        public static string StateSerialize(RemarkState state)
        {
            switch (state)
            {
                case RemarkState.Approval: return "1";
                case RemarkState.Conflict: return "2";
                case RemarkState.Error: return "3";
                case RemarkState.Edit: return "4";
                case RemarkState.New: return "5";
                case RemarkState.Pin: return "6";
                case RemarkState.HighPriority: return "7";
                case RemarkState.MediumPriority: return "8";
                case RemarkState.Hand: return "9";
            }
            return "0";
        }

        public static RemarkState StateDeserialize(string state)
        {
            switch (state)
            {
                case "1": return RemarkState.Approval;
                case "2": return RemarkState.Conflict;
                case "3": return RemarkState.Error;
                case "4": return RemarkState.Edit;
                case "5": return RemarkState.New;
                case "6": return RemarkState.Pin;
                case "7": return RemarkState.HighPriority;
                case "8": return RemarkState.MediumPriority;
                case "9": return RemarkState.Hand;
            }
            return RemarkState.None;
        }

        public static string DisplaySerialize(RemarkDisplay display)
        {
            switch (display)
            {
                case RemarkDisplay.Short: return "1";
                case RemarkDisplay.Long: return "2";
                case RemarkDisplay.ShortLong: return "3";
            }
            return "0";
        }

        public static RemarkDisplay DisplayDeserialize(string display)
        {
            switch (display)
            {
                case "1": return RemarkDisplay.Short;
                case "2": return RemarkDisplay.Long;
                case "3": return RemarkDisplay.ShortLong;
            }
            return RemarkDisplay.None;
        }
    }
}

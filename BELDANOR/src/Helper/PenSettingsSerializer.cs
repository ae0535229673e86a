using System;
using System.Windows.Media;

namespace BELDANOR.Helper
{
	  public static class PenSettingsSerializer
	  {
		    /// <summary>
		    /// Stored as the enum's integer value, so renumbering the WPF enum would change what
		    /// saved text means.
		    /// </summary>
		    public static string SerializePenLineJoin(PenLineJoin lineJoin)
		    {
			      return ((int)lineJoin).ToString();
		    }

		    /// <summary>
		    /// Any integer parses and is cast without a range check; only text that is not an
		    /// integer throws ArgumentException.
		    /// </summary>
		    public static PenLineJoin DeserializePenLineJoin(string lineJoinStr)
		    {
			      if (int.TryParse(lineJoinStr, out int lineJoinValue))
			      {
				        return (PenLineJoin)lineJoinValue;
			      }
			      else
			      {
				        throw new ArgumentException("Invalid PenLineJoin string representation.");
			      }
		    }

		    public static string SerializePenLineCap(PenLineCap lineCap)
		    {
			      return ((int)lineCap).ToString();
		    }

		    /// <summary>
		    /// Same rule as for line joins: out-of-range integers are cast, non-integers throw.
		    /// </summary>
		    public static PenLineCap DeserializePenLineCap(string lineCapStr)
		    {
			      if (int.TryParse(lineCapStr, out int lineCapValue))
			      {
				        return (PenLineCap)lineCapValue;
			      }
			      else
			      {
				        throw new ArgumentException("Invalid PenLineCap string representation.");
			      }
		    }
	  }
}

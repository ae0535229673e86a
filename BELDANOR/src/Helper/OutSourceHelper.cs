using BELDANOR.Enums;

namespace BELDANOR.Helper
{
	  /// <summary>
	  /// Codes are "0" never, "1" ask, "2" allways; unknown input and unknown values both fall back
	  /// to never in each direction.
	  /// </summary>
	  public static class OutSourceHelper
	  {
		    public static string Serialize(OutSource type)
		    {
			      if (type == OutSource.never)
			      {
				        return "0";
			      }
			      else if (type == OutSource.ask)
			      {
				        return "1";
			      }
			      else if (type == OutSource.allways)
			      {
				        return "2";
			      }

			      return "0";
		    }

		    public static OutSource Deserialize(string type)
		    {
			      if (type == "0")
			      {
				        return OutSource.never;
			      }
			      else if (type == "1")
			      {
				        return OutSource.ask;
			      }
			      else if (type == "2")
			      {
				        return OutSource.allways;
			      }

			      return OutSource.never;
		    }
	  }
}

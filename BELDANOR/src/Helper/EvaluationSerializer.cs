/*
 * Converts EvaluationType values to and from numeric strings using one fixed table in both
 * directions. The codes are not contiguous: 0 to 14 cover the general lists and 20 to 24 the loop
 * lists, with 15 to 19 unused. Both methods must be changed together so that each code reads back
 * as the value that wrote it.
 */
using BELDANOR.Enums;

namespace BELDANOR.Helper;

public class EvaluationSerializer
{
    /// <summary>
    /// Any value not listed, including EvaluationType.None, falls through to "0", so it reads back
    /// as ArticleList rather than None.
    /// </summary>
    public static string SerializeEvaluationType(EvaluationType type)
    {
        if (type == EvaluationType.ArticleList)
        {
            return "0";
        }
        // Checks run in order and return on the first match, so order matters only if two enum
        // members ever share an underlying number.
        if (type == EvaluationType.ComponentList)
        {
            return "1";
        }
        if (type == EvaluationType.WireList)
        {
            return "2";
        }
        if (type == EvaluationType.DatapointList)
        {
            return "3";
        }
        if (type == EvaluationType.InterfaceList)
        {
            return "4";
        }
        if (type == EvaluationType.MatchingList)
        {
            return "5";
        }
        if (type == EvaluationType.TotalList)
        {
            return "6";
        }
        if (type == EvaluationType.SystemList)
        {
            return "7";
        }
        if (type == EvaluationType.Vdi05BWList)
        {
            return "8";
        }
        if (type == EvaluationType.Vdi05List)
        {
            return "9";
        }
        if (type == EvaluationType.Vdi21List)
        {
            return "10";
        }
        if (type == EvaluationType.IndexList)
        {
            return "11";
        }
        if (type == EvaluationType.ConsumptionList)
        {
            return "12";
        }
        if (type == EvaluationType.ExtendedComponentList)
        {
            return "13";
        }
        if (type == EvaluationType.RemarkList)
        {
            return "14";
        }
        // Numbering jumps from 14 to 20 here; a new code must not reuse an existing number, or
        // deserialization would return whichever value is checked first.
        if(type == EvaluationType.LoopCableList)
        {
            return "20";
        }
        if(type == EvaluationType.LoopDeviceList)
        {
            return "21";
        }
        if (type == EvaluationType.LoopProductList)
        {
            return "22";
        }
        if (type == EvaluationType.LoopTotalList)
        {
            return "23";
        }
        if (type == EvaluationType.LoopConnectionList)
        {
            return "24";
        }
        // The fallback for unmatched values shares code "0" with ArticleList.
        return "0";
    }

    /// <summary>
    /// Matching uses exact ordinal string equality, so "01", " 1" or "15" match nothing, and null
    /// matches nothing either because == on strings accepts null.
    /// </summary>
    public static EvaluationType DeserializeEvaluationType(string type)
    {
        if (type == "0")
        {
            return EvaluationType.ArticleList;
        }
        if (type == "1")
        {
            return EvaluationType.ComponentList;
        }
        if (type == "2")
        {
            return EvaluationType.WireList;
        }
        if (type == "3")
        {
            return EvaluationType.DatapointList;
        }
        if (type == "4")
        {
            return EvaluationType.InterfaceList;
        }
        if (type == "5")
        {
            return EvaluationType.MatchingList;
        }
        if (type == "6")
        {
            return EvaluationType.TotalList;
        }
        if (type == "7")
        {
            return EvaluationType.SystemList;
        }
        if (type == "8")
        {
            return EvaluationType.Vdi05BWList;
        }
        if (type == "9")
        {
            return EvaluationType.Vdi05List;
        }
        if (type == "10")
        {
            return EvaluationType.Vdi21List;
        }
        if (type == "11")
        {
            return EvaluationType.IndexList;
        }
        if (type == "12")
        {
            return EvaluationType.ConsumptionList;
        }
        if (type == "13")
        {
            return EvaluationType.ExtendedComponentList;
        }
        if (type == "14")
        {
            return EvaluationType.RemarkList;
        }
        // Codes 15 through 19 have no entry and yield None.
        if (type == "20")
        {
            return EvaluationType.LoopCableList;
        }
        if (type == "21")
        {
            return EvaluationType.LoopDeviceList;
        }
        if (type == "22")
        {
            return EvaluationType.LoopProductList;
        }
        if (type == "23")
        {
            return EvaluationType.LoopTotalList;
        }
        if (type == "24")
        {
            return EvaluationType.LoopConnectionList;
        }
        // Unknown, empty or null input gives None, unlike serialization, whose fallback is
        // ArticleList's code.
        return EvaluationType.None;
    }
}

using BELDANOR.Enums;

namespace BELDANOR.Helper
{
    /// <summary>
    /// Converts xType values to stored text and back; here the text equals the member name, so
    /// renaming an enum member must not change its string, or files saved before the rename stop
    /// matching.
    /// </summary>
    public class TypeSerializer
    {
        /// <summary>
        /// Every member listed here needs the matching case in Deserialize, or it writes out fine
        /// but reads back as xType.x.
        /// </summary>
        public static string Serialize(xType type)
        {
            switch(type)
            {
                case xType.x:
                    return "x";
                case xType.xAnnotation:
                    return "xAnnotation";
                case xType.xLine:
                    return "xLine";
                case xType.xLineSpecial:
                    return "xLineSpecial";
                case xType.xCombine:
                    return "xCombine";
                case xType.xGroup:
                    return "xGroup";
                case xType.xCircle:
                    return "xCircle";
                case xType.xEllipse:
                    return "xEllipse";
                case xType.xRectangle:
                    return "xRectangle";
                case xType.xPie:
                    return "xPie";
                case xType.xBezier:
                    return "xBezier";
                case xType.xCurve:
                    return "xCurve";
                case xType.xPolyline:
                    return "xPolyline";
                case xType.xPolygon:
                    return "xPolygon";
                case xType.xCloud:
                    return "xCloud";
                case xType.xTextbox:
                    return "xTextbox";
                case xType.xPathReal:
                    return "xPathReal";
                case xType.xPathFixed:
                    return "xPathFixed";
                case xType.xImage:
                    return "xImage";
                case xType.xSvg:
                    return "xSvg";
                case xType.xLabel:
                    return "xLabel";
                case xType.xLink:
                    return "xLink";
                case xType.xEdge:
                    return "xEdge";
                case xType.xPage:
                    return "xPage";
                case xType.xComponent:
                    return "xComponent";
                case xType.xComponentOutlined:
                    return "xComponentOutlined";
                case xType.xComponentInfo:
                    return "xComponentInfo";
                case xType.xComponentDock:
                    return "xComponentDock";
                case xType.xDescription:
                    return "xDescription";
                case xType.xSheet:
                    return "xSheet";
                case xType.xEvaluation:
                    return "xEvaluation";
                case xType.xInfo:
                    return "xInfo";
                case xType.xTape:
                    return "xTape";
                case xType.xGraphWire:
                    return "xGraphWire";
                case xType.xGraphPin:
                    return "xGraphPin";
                case xType.xLpRail:
                    return "xLpRail";
                case xType.xLpDuct:
                    return "xLpDuct";
                case xType.xLpBlock:
                    return "xLpBlock";
                case xType.xLpPart:
                    return "xLpPart";
                case xType.xLpCorner:
                    return "xLpCorner";
                case xType.xLpAngle:
                    return "xLpAngle";
                case xType.xLpEmpty:
                    return "xLpEmpty";
                case xType.xLpLinking:
                    return "xLpLinking";
                case xType.xLpDefinition:
                    return "xLpDefinition";
                case xType.xLpCable:
                    return "xLpCable";
                case xType.xLpPin:
                    return "xLpPin";
                case xType.xLpPort:
                    return "xLpPort";
                case xType.xLpModul:
                    return "xLpModul";
                case xType.xLpComponent:
                    return "xLpComponent";
                case xType.xLpModulExt:
                    return "xLpModulExt";
                case xType.xLpDevice:
                    return "xLpDevice";
                case xType.xLpDeviceExt:
                    return "xLpDeviceExt";
                case xType.xLpContactDock:
                    return "xLpContactDock";
                // A type with no case is written as "x", so its real kind is lost on save and
                // reloads as xType.x.
                default:
                    return "x";
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive; "xline" or a trailing space is not recognised.
        /// </summary>
        public static xType Deserialize(string type)
        {
            switch(type)
            {
                case "x":
                    return xType.x;
                case "xAnnotation":
                    return xType.xAnnotation;
                case "xLine":
                    return xType.xLine;
                case "xLineSpecial":
                    return xType.xLineSpecial;
                case "xCombine":
                    return xType.xCombine;
                case "xGroup":
                    return xType.xGroup;
                case "xCircle":
                    return xType.xCircle;
                case "xEllipse":
                    return xType.xEllipse;
                case "xRectangle":
                    return xType.xRectangle;
                case "xPie":
                    return xType.xPie;
                case "xBezier":
                    return xType.xBezier;
                case "xCurve":
                    return xType.xCurve;
                case "xPolyline":
                    return xType.xPolyline;
                case "xPolygon":
                    return xType.xPolygon;
                case "xCloud":
                    return xType.xCloud;
                case "xTextbox":
                    return xType.xTextbox;
                case "xPathReal":
                    return xType.xPathReal;
                case "xPathFixed":
                    return xType.xPathFixed;
                case "xImage":
                    return xType.xImage;
                case "xSvg":
                    return xType.xSvg;
                case "xLabel":
                    return xType.xLabel;
                case "xLink":
                    return xType.xLink;
                case "xEdge":
                    return xType.xEdge;
                case "xPage":
                    return xType.xPage;
                case "xComponent":
                    return xType.xComponent;
                case "xComponentOutlined":
                    return xType.xComponentOutlined;
                case "xComponentInfo":
                    return xType.xComponentInfo;
                case "xComponentDock":
                    return xType.xComponentDock;
                case "xDescription":
                    return xType.xDescription;
                case "xSheet":
                    return xType.xSheet;
                case "xEvaluation":
                    return xType.xEvaluation;
                case "xInfo":
                    return xType.xInfo;
                case "xTape":
                    return xType.xTape;
                case "xGraphWire":
                    return xType.xGraphWire;
                case "xGraphPin":
                    return xType.xGraphPin;
                case "xLpRail":
                    return xType.xLpRail;
                case "xLpDuct":
                    return xType.xLpDuct;
                case "xLpBlock":
                    return xType.xLpBlock;
                case "xLpPart":
                    return xType.xLpPart;
                case "xLpCorner":
                    return xType.xLpCorner;
                case "xLpAngle":
                    return xType.xLpAngle;
                case "xLpEmpty":
                    return xType.xLpEmpty;
                case "xLpLinking":
                    return xType.xLpLinking;
                case "xLpDefinition":
                    return xType.xLpDefinition;
                case "xLpCable":
                    return xType.xLpCable;
                case "xLpPin":
                    return xType.xLpPin;
                case "xLpPort":
                    return xType.xLpPort;
                case "xLpModul":
                    return xType.xLpModul;
                case "xLpComponent":
                    return xType.xLpComponent;
                case "xLpModulExt":
                    return xType.xLpModulExt;
                case "xLpDevice":
                    return xType.xLpDevice;
                case "xLpDeviceExt":
                    return xType.xLpDeviceExt;
                case "xLpContactDock":
                    return xType.xLpContactDock;
                // Unknown, misspelled or null text falls back to xType.x rather than throwing, so
                // a bad entry loads as a plain x element instead of failing the load.
                default:
                    return xType.x;
            }
        }
    }
}

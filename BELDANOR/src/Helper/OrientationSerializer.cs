using BELDANOR.Enums;

namespace BELDANOR.Helper
{
    /// <summary>
    /// Each enum is stored as a one-digit string code; serializer and deserializer must keep the
    /// same digit for each value or saved layouts change meaning.
    /// </summary>
    public class OrientationSerializer
    {
        // Dock Orientation
        public static string DockOrientationSerialize(DockOrientation orientation)
        {
            if (orientation == DockOrientation.Hidden)
            {
                return "0";
            }
            else if (orientation == DockOrientation.Top)
            {
                return "1";
            }
            else if (orientation == DockOrientation.Left)
            {
                return "2";
            }
            else if (orientation == DockOrientation.Right)
            {
                return "3";
            }
            else if (orientation == DockOrientation.Bottom)
            {
                return "4";
            }

            return "0";
        }

        /// <summary>
        /// Null, empty or unknown codes fall through to Right, not to Hidden as the serializer's
        /// fallback does, so an unknown value does not survive a round trip unchanged.
        /// </summary>
        public static DockOrientation DockOrientationDeserialize( string orientation)
        {
            if (orientation == "0")
            {
                return DockOrientation.Hidden;
            }
            else if (orientation == "1")
            {
                return DockOrientation.Top;
            }
            else if (orientation == "2")
            {
                return DockOrientation.Left;
            }
            else if (orientation == "3")
            {
                return DockOrientation.Right;
            }
            else if (orientation == "4")
            {
                return DockOrientation.Bottom;
            }
            
            return DockOrientation.Right;
        }

        // Info Orientation
        public static string InfoOrientationSerialize(InfoOrientation orientation)
        {
            if (orientation == InfoOrientation.Auto)
            {
                return "0";
            }
            else if (orientation == InfoOrientation.TopLeft)
            {
                return "1";
            }
            else if (orientation == InfoOrientation.TopRight)
            {
                return "2";
            }
            else if (orientation == InfoOrientation.BottomLeft)
            {
                return "3";
            }
            else if (orientation == InfoOrientation.BottomRight)
            {
                return "4";
            }
            else if (orientation == InfoOrientation.Hidden)
            {
                return "5";
            }

            return "0";
        }

        /// <summary>
        /// Null, empty or unknown codes come back as Auto, matching the serializer's fallback, so
        /// the round trip is stable for every listed value.
        /// </summary>
        public static InfoOrientation InfoOrientationDeserialize(string orientation)
        {
            if (orientation == "0")
            {
                return InfoOrientation.Auto;
            }
            else if (orientation == "1")
            {
                return InfoOrientation.TopLeft;
            }
            else if (orientation == "2")
            {
                return InfoOrientation.TopRight;
            }
            else if (orientation == "3")
            {
                return InfoOrientation.BottomLeft;
            }
            else if (orientation == "4")
            {
                return InfoOrientation.BottomRight;
            }
            else if (orientation == "5")
            {
                return InfoOrientation.Hidden;
            }

            return InfoOrientation.Auto;
        }
    }
}

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace BELDANOR.Drawing.Elements
{
    /// <summary>
    /// A motor as its dock (xMotorDock) reads it: its contacts, the name of the text orientation
    /// its references are drawn with, and its points.
    /// </summary>
    public class xMotor
    {
        public ObservableCollection<xMotorContact> MotorContacts { get; set; } = new ObservableCollection<xMotorContact>();
        public string MotorTextOrientation { get; set; } = "";
        public List<Point> Points { get; set; } = new List<Point>();
    }
}

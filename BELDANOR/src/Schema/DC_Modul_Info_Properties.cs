using BELDANOR.Enums;
using System.ComponentModel;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Modul Informationen. Datenklasse für die Properties des DC_Modul_Info
    /// </summary>
    /// <seealso cref="System.ComponentModel.INotifyPropertyChanged" />
    public class DC_Modul_Info_Properties : INotifyPropertyChanged
    {
        /// <summary>
        /// Setting InfoPosition raises PropertyChanged only when the value differs, so reassigning
        /// the current position sends no notification.
        /// </summary>
        private DockInfoOrientation infoPosition;

        [DisplayName("LANG.Position")]
        public DockInfoOrientation InfoPosition
        {
            get => infoPosition;
            set
            {
                if (infoPosition != value)
                {
                    infoPosition = value;
                    OnPropertyChanged(nameof(InfoPosition));
                }
            }
        }
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Raises nothing when no handler is attached; the event name is passed unchanged.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name)); // to let the XAML know that a property has changed
            }
        }
    }
}

/*
 * Stores a comb orientation for binding and raises PropertyChanged, named after the property, only
 * when the stored value actually changes, so views bound to it refresh just on real edits.
 */
using BELDANOR.Enums;
using System.ComponentModel;

namespace BELDANOR.Schema
{
    public class DC_Component_Comb_Properties : INotifyPropertyChanged
    {
        private DockCombOrientation combOrientation;
        [DisplayName("LANG.Orientation")]
        public DockCombOrientation CombOrientation
        {
            get { return combOrientation; }
            set
            {
                // Assigning the same value again returns without raising any event.
                if (combOrientation != value)
                {
                    combOrientation = value;
                    OnPropertyChanged("CombOrientation");
                }
            }
        }
        public event PropertyChangedEventHandler? PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}

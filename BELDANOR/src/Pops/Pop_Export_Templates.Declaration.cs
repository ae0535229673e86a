using System.ComponentModel;
using MahApps.Metro.Controls;

namespace BELDANOR.Pops
{
    /// <summary>  
    /// Lógica de interacción para Pop_Export_Templates.xaml  
    /// </summary>  
    public partial class Pop_Export_Templates : MetroWindow, INotifyPropertyChanged
    {
    }
}

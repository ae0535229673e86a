/*
 * Shows a dialog of check boxes that pick which parts of a component are transferred, and passes
 * the picks back through a ShareWindowTransfer object. The constructor keeps the object given by
 * the caller, and nothing is written to it while the window is open. Window_Closing copies the
 * state of each box into it when the window closes. The Delete, Reflect and Add handlers keep
 * those three options mutually exclusive.
 */
using Syncfusion.SfSkinManager;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;


namespace BELDANOR.Windows
{
  /// <summary>
  /// Interaction logic for ComponentTransfer.xaml
  /// </summary>
  public partial class ComponentTransfer
  {
    /// <summary>
    /// Starts as a fresh instance but is replaced in the constructor by the caller's object, so the
    /// dialog's results land in the caller's object rather than this default.
    /// </summary>
    public BELDANOR.Helper.ShareWindowTransfer share = new();

    public ComponentTransfer(ref BELDANOR.Helper.ShareWindowTransfer _Share)
    {
      InitializeComponent();
      // Clears any application-wide cursor override set before the dialog opened, so the normal
      // pointer shows over the dialog.
      Mouse.OverrideCursor = null;
      share = _Share;
    }
    /// <summary>
    /// Runs on every close, including the Escape path in ChromelessWindow_KeyDown, so share always
    /// gets the current check box states, whichever way the dialog is dismissed.
    /// </summary>
    private void Window_Closing(object sender, CancelEventArgs e)
    {
      share.Delete = Delete.IsChecked;
      share.Reflect = Reflect.IsChecked;
      share.Add = Add.IsChecked;
      share.Datapoints = Datapoints.IsChecked;
      share.Wires = Wires.IsChecked;
      share.Interfaces = Interfaces.IsChecked;
      share.Ports = Ports.IsChecked;
      share.Articles = Articles.IsChecked;
      share.AdditionalArticles = AdditionalArticles.IsChecked;
      share.ComponentUnique = ComponentUnique.IsChecked;
      share.ComponentKey = ComponentKey.IsChecked;
      share.ComponentCounter = ComponentCounter.IsChecked;
      share.ComponentType = ComponentType.IsChecked;
      share.ComponentFunction = ComponentFunction.IsChecked;
      share.ComponentInstallation = ComponentInstallation.IsChecked;
      share.ComponentTechnical = ComponentTechnical.IsChecked;
      share.ComponentLevel = ComponentLevel.IsChecked;
      share.ComponentRoom = ComponentRoom.IsChecked;
      share.ComponentSegment = ComponentSegment.IsChecked;
      share.ComponentEngraved = ComponentEngraved.IsChecked;
      share.ComponentSymbol = ComponentSymbol.IsChecked;
      share.ComponentMark = ComponentMark.IsChecked;
      share.ComponentTemplate = ComponentTemplate.IsChecked;
      share.ComponentMacro = ComponentMacro.IsChecked;
      share.ComponentFaktor = ComponentFaktor.IsChecked;
      share.ComponentGroupKey = ComponentGroupKey.IsChecked;
      share.ComponentGroupName = ComponentGroupName.IsChecked;
      share.ComponentMediumKey = ComponentMediumKey.IsChecked;
      share.ComponentMediumName = ComponentMediumName.IsChecked;
      share.CpuKey = CpuKey.IsChecked;
      share.CpuDescription = CpuDescription.IsChecked;
      share.SystemName = SystemName.IsChecked;
      share.SystemDescription = SystemDescription.IsChecked;
      share.SystemKey = SystemKey.IsChecked;
      share.SystemMacro = SystemMacro.IsChecked;
      share.InstallationKey = InstallationKey.IsChecked;
      share.InstallationDescription = InstallationDescription.IsChecked;
      share.TradeKey = TradeKey.IsChecked;
      share.TradeDescription = TradeDescription.IsChecked;
      share.TypeKey = TypeKey.IsChecked;
      share.TypeDescription = TypeDescription.IsChecked;
      share.FunctionGroup = FunctionGroup.IsChecked;
      share.ComponentFx1 = ComponentFx1.IsChecked;
      share.ComponentFx2 = ComponentFx2.IsChecked;
      share.ComponentFx3 = ComponentFx3.IsChecked;
      share.ComponentFx4 = ComponentFx4.IsChecked;
      share.ComponentFx5 = ComponentFx5.IsChecked;
      share.ComponentBusDevice = ComponentBusDevice.IsChecked;
      share.ComponentBusAddress = ComponentBusAddress.IsChecked;
      share.ComponentBusPower = ComponentBusPower.IsChecked;
      share.ComponentModul = ComponentModul.IsChecked;
      share.ComponentModulCpu = ComponentModulCpu.IsChecked;
      share.ComponentModulPower = ComponentModulPower.IsChecked;  
    }  

    /// <summary>
    /// Escape goes through Close, so Window_Closing still runs and writes the selections.
    /// </summary>
    private void ChromelessWindow_KeyDown(object sender, KeyEventArgs e)
    {
      if(e.Key == Key.Escape)
        Close();
    }

    /// <summary>
    /// Checking Delete clears Reflect and Add. Together with the two handlers below, at most one of
    /// the three stays checked; for example, checking Add after Delete leaves only Add checked.
    /// </summary>
    private void Delete_Selected(object sender, RoutedEventArgs e)
    {
      Reflect.IsChecked = false;
      Add.IsChecked = false;
    }

    private void Reflect_Selected(object sender, RoutedEventArgs e)
    {
      Add.IsChecked = false;
      Delete.IsChecked = false;
    }

    private void Add_Selected(object sender, RoutedEventArgs e)
    {
      Reflect.IsChecked = false;
      Delete.IsChecked = false;
    }
  }
}

namespace selsanex.NavObjectEditor.UserControls {

  public partial class NavisionGrid {
  }
}

// Stand-in for DevExpress.XtraEditors.DXErrorProvider: the Windows Forms ErrorProvider.
namespace DevExpress.XtraEditors.DXErrorProvider;

public partial class DXErrorProvider : ErrorProvider { }

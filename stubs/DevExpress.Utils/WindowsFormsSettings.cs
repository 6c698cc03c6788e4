// Stand-in for the DevExpress suite's WindowsFormsSettings, which is not on this machine.
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public static class WindowsFormsSettings
    {
        public static DefaultBoolean UseUIAutomation { get; set; } = DefaultBoolean.Default;
    }
}

// Stand-in for the DevExpress suite's DefaultBoolean, which is not on this machine.
namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
}

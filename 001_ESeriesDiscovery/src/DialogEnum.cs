/*
 * Names four dialog kinds; members take implicit values zero through three.
 */
namespace ESeriesDiscovery
{
    enum DialogEnum
    {
        IscsiDialog,
        ManagementDialog,
        RenameDialog,
        PasswordDialog
    }
}

/*
 * Menu service with two paths. The current user's menu is read and written without a key, while
 * another user's menu is addressed through UserMenuParams. Both paths return and take a
 * UserMenuItems tree.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UserMenuService : IDisposable, IBaseSap
    {
        UserMenuItems GetCurrentUserMenu();
        object GetDataInterface(UserMenuServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        UserMenuItems GetUserMenu(UserMenuParams pIUserMenuParams);
        void UpdateCurrentUserMenu(UserMenuItems pIUserMenuItems);
        void UpdateUserMenu(UserMenuParams pIUserMenuParams, UserMenuItems pIUserMenuItems);
    }
}

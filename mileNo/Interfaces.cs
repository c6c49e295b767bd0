/*
 * Declares the OrderType enum and the contracts through which shared Xamarin.Forms code reaches
 * platform features: login storage, order calls, files, signatures, location, camera and timers.
 * Callers get implementations with DependencyService.Get, as OrdersCell does for IGeneral. Many
 * operations report success as a bool and return a readable result through an out Message string.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;

using Xamarin.Forms;
using Acr.XamForms.SignaturePad;

namespace mileNo
{
    /// <summary>
    /// Used by the ETA methods of IOrders to say whether a call concerns the pick-up or the
    /// delivery leg of an order.
    /// </summary>
    public enum OrderType
    {
        PickUp,
        Delivery
    }

    public interface ILogin
    {
        /// <summary>
        /// Returns whether the driver number and license pass, and gives the driver ID through the
        /// out parameter.
        /// </summary>
        bool ValidateLogin(String DriverNum, string License, out int DriverID);
        void SaveLogin(string Username, string Password);
        void RetrieveLogin(out string Username, out string Password);
    }

    public interface IOrders
    {
        List<OrderList> GetOrderList(string DriverNum);
        bool ReturnOrder(string OrderNum, out string Message);
        bool UpdateETA(string OrderNum, OrderType OrdType, string Destination, out string Message);
        /// <summary>
        /// Unlike UpdateETA, EditETA takes OrderNums and the ETA as plain strings rather than a
        /// single order number and a destination.
        /// </summary>
        bool EditETA(string OrderNums, OrderType OrdType, string ETA, out string Message);
        bool AcceptOrder(string OrderNum);
        OrderDetailed GetSingleOrder(string OrderNum);
        string OrderScanSubmit(string OrderNum, string DriverNum, int DriverID, string ScanType);
    }

    public interface IService
    {
        void StartNotificationService(string DriverNum);
        void ResetBadgeNumber();
    }

    public interface IError
    {
        void LogError(string DriverNum, string Error);
        bool InternetConnection();
        bool LocationServices();
    }

    public interface IGeneral
    {
        void BackButtonMinimize(bool value);
        bool BackButtonPressedPhotos();
        void InPhotoScreen(bool value);
        string GetVersionNumber();
        string DriverNotification(string DriverNum);
        /// <summary>
        /// OrdersCell treats only the value "Light" as the light scheme; any other returned string
        /// gets the dark colors.
        /// </summary>
        string GetColorScheme();
        void SaveColorScheme(string Color);
        bool GetOfflineMode();
        void SaveOfflineMode(string value);
        void ApplyStatusBarColor_iOS(bool Override);
        string CheckVersionNumber(string DriverNum);
        void GetOSVersion(out string OS, out int Version);
        void OpenDownloadPage();
        bool DriverOfflineMode(string DriverNum);
    }

    public interface ISignature
    {
        /// <summary>
        /// OrderType here is a string, not the OrderType enum declared above.
        /// </summary>
        string SaveSignature(string OrderType, string OrderNums, SignaturePadView Signature, out string Message);
    }

    public interface IFiles
    {
        bool SendFile(string FileName, string FolderPath, out string Message);
        bool CreateXMLFile(List<Order> OrderData);
        bool CheckXMLExists(string OrderNum, string OrderType);
        void DeletePreviousXMLs(string OrderNum, string OrderType);
        void CreateDirectories();
        void DeleteFile(string FilePath);
        /// <summary>
        /// Takes a list of order numbers, so one signature file name and receiver name apply to
        /// several orders in one call.
        /// </summary>
        void ModifyXMLSignature(List<string> OrderNums, string SignatureFileName, string ReceivedBy);
        void CheckPictureExistsDelete(string FileName);
        bool ProcessOrder(string FilePath, out string Message);
        bool ProcessDriverDocuments(string FilePaths, out string message);
        List<OrderFilePath> GetOrderXMLFiles();
        List<string> OrdersNotProcessed();
    }

    public interface ICoordinates
    {
        void GetCoordinates(string DriverNum, int DriverID);
        void SubscribeEventsIOS();
        bool DisplayRoute(string Address, out string Message);
    }

    public interface ICamera
    {
        void ResizeImage(string SourceFile, string TargetFile, float MaxWidth, float MaxHeight);
    }

    public interface IAdvancedTimer
    {
        void initTimer(int interval, EventHandler e, bool autoReset);
        void startTimer();
        void stopTimer();
        bool isTimerEnabled();
        int getInterval();
        void setInterval(int interval);
    }
}

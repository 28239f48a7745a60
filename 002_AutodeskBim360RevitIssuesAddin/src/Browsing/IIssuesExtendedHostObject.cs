using CefSharp;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    /// <summary>
    /// interface to the extended host object for the issues plugin.
    /// these are the functions available for the tandem javascript
    /// </summary>
    public interface IIssuesExtendedHostObject
    {
        /// <summary>
        /// add a pushpin to the model.  this must be in the correct json format
        /// </summary>
        /// <param name="pushPinData">the pushpin data string to be serialized</param>
        void addPushPin(string pushPinData);

        /// <summary>
        /// clears all the pushpins
        /// </summary>
        void clearPushPins();

        /// <summary>
        /// opens a dialog to create a pushpin
        /// </summary>
        /// <param name="callback">callback to invoke with pushpin as argument.  call with no argument if dialog cancelled</param>
        void createPushPin(IJavascriptCallback callback);

        /// <summary>
        /// gets the models
        /// </summary>
        /// <param name="callback">callback to invoke with models as argument.  models must be serialized in the correct
        /// order</param>
        void getModels(IJavascriptCallback callback);

        /// <summary>
        /// removes the push pin with the given identifier
        /// </summary>
        /// <param name="identifier">the pushpin identifier</param>
        void removePushPin(string identifier);

        /// <summary>
        /// selects the pushpin
        /// </summary>
        /// <param name="identifier">the pushpin's identifier</param>
        void selectPushPin(string identifier);

        /// <summary>
        /// sets the callback to be signalled when push pins are selected
        /// </summary>
        /// <param name="callback">the calback to call</param>
        void setPushPinSelectedCallback(IJavascriptCallback callback);

        /// <summary>
        /// launches the select model ui
        /// </summary>
        void launchSelectModel();

        /// <summary>
        /// launches the information view
        /// </summary>
        void launchInformation();

        /// <summary>
        /// sets the callback to be notified of notification events
        /// </summary>
        /// <param name="callback">callback to sigal</param>
        void setNotificationCallback(IJavascriptCallback callback);

        /// <summary>
        /// sets the toggle pushpin mode
        /// </summary>
        /// <param name="selected">whether or not to show the pushpin overlay</param>
        void togglePushpins(bool selected);

        /// <summary>
        /// updates an existing pushpin
        /// </summary>
        /// <param name="pushPinData">the pushpin data</param>
        void updatePushPin(string pushPinData);
    }
}

using System;

namespace GooglePlayGames.BasicApi.Video
{
    /// <summary>
    /// Registered through IVideoClient. Its unregister call takes no listener argument.
    /// </summary>
    public interface CaptureOverlayStateListener
    {
        /// <summary>
        /// Called when a the capture overlay UI state has been changed.
        /// </summary>
        /// <param name="overlayState">The new capture overlay state.</param>
        void OnCaptureOverlayStateChanged(VideoCaptureOverlayState overlayState);
    }

    /// <summary>
    /// Every query except IsCaptureSupported is asynchronous and reports a ResponseStatus. On
    /// failure the capabilities or state passed back can be null, so check the status before using
    /// them. ShowCaptureOverlay displays nothing until a capture enablement method has been used.
    /// </summary>
    public interface IVideoClient
    {
        /// <summary>
        /// Gets the capabilities of the video recording system on the device.
        /// </summary>
        /// <returns>The asynchronous call will return a VideoCapabilities object if the call to
        /// get the capabilities succeeded, otherwise the call will return null.</returns>
        /// <param name="callback">The method to invoke when the returned data is ready.</param>
        void GetCaptureCapabilities(Action<ResponseStatus, VideoCapabilities> callback);

        /// <summary>
        /// Shows the capture overlay.
        /// </summary>
        /// <remarks>The capture overlay UI is used to control the video recording, allow
        /// access to the video sharing UI, etc. The UI will not get shown unless one or more
        /// of the content capture enablement methods have been used.</remarks>
        void ShowCaptureOverlay();

        /// <summary>
        /// Gets the video capture state.
        /// </summary>
        /// <param name="callback">The asynchronous call will return
        /// the VideoCaptureState object if the call to get the state
        /// succeeded, otherwise the call will return null.</param>
        void GetCaptureState(Action<ResponseStatus, VideoCaptureState> callback);

        /// <summary>
        /// Determines if the specified capture mode is available.
        /// </summary>
        /// <param name="captureMode">Capture mode.</param>
        /// <param name="callback">The asynchronous call will return
        /// true if the capture mode is available, otherwise false.</param>
        void IsCaptureAvailable(VideoCaptureMode captureMode,
            Action<ResponseStatus, bool> callback);

        /// <summary>
        /// Determines if video recording is supported on this device.
        /// </summary>
        /// <returns><c>true</c> if video recording is supported; otherwise, <c>false</c>.</returns>
        bool IsCaptureSupported();

        /// <summary>
        /// Registers the capture overlay state changed listener.
        /// </summary>
        /// <param name="listener">Listener.</param>
        void RegisterCaptureOverlayStateChangedListener(CaptureOverlayStateListener listener);

        /// <summary>
        /// Unregister capture overlay state changed listener.
        /// </summary>
        void UnregisterCaptureOverlayStateChangedListener();
    }
}

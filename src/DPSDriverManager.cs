/*
 * Wraps the native DPSDriverLib library in a single shared instance that the app calls for driver
 * setup, output device choice and sound processing settings. Create must run first: configure,
 * restore, device and destroy calls pass the handle it stores, while the other native calls take
 * no handle. Stereo widening calls are routed by the OutputType setting, so for headphones output
 * they drive the native headphones functions instead. Loading a preset buffer turns stereo
 * widening off and then raises NewProfileLoaded.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;


namespace DPSApp2
{
    public class DPSDriverManager
    {
        private static readonly DPSDriverManager instance = new DPSDriverManager();

        // Same numbers as the OutputType setting.
        public enum DeviceOutputTypes
        {
            kOutputHeadphones = 0,
            kOutputInternal = 1,
            kOutputExternal = 2
        }

		public event ChangedEventHandler NewProfileLoaded;
		/// <summary>
		/// The null check skips raising the event when nobody has subscribed, since invoking a null
		/// delegate would throw.
		/// </summary>
		protected virtual void OnNewProfileLoaded(EventArgs e)
		{
			if (NewProfileLoaded != null)
				NewProfileLoaded(this, e);
		}

        /// <summary>
        /// Only the declarations taking an IntPtr first argument use the handle this returns; the
        /// rest act without one.
        /// </summary>
        [DllImport("DPSDriverLib.dll")]
        public static extern IntPtr DPSDriverLib_Create();

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_Destroy(IntPtr dps);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_ConfigureDrivers(IntPtr dps, string appId, string licFile,
            bool setMaxVol, bool isFixed);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_RestoreDrivers(IntPtr dps);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_GetDeviceNameAtIndex(IntPtr dps, int idx,
           [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder devName);

        [DllImport("DPSDriverLib.dll")]
        public static extern bool DPSDriverLib_SetOutputDevice(IntPtr dps, [MarshalAs(UnmanagedType.LPWStr)] string devName);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_DPSGetDPSEnabled();

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_DPSSetDPSEnabled(int enable);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_DPSLoadPreset(string fname);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_DPSLoadPresetBuf(string buffer, int length);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_DPSLoadStereoWidenProfile(string fname);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_DPSGetStereoWidenEnabled();

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_DPSSetStereoWidenEnabled(int enabled);

        [DllImport("DPSDriverLib.dll")]
        public static extern float DPSDriverLib_DPSGetStereoWidenGain();

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_DPSSetStereoWidenGain(float gain);

        [DllImport("DPSDriverLib.dll")]
        public static extern float DPSDriverLib_DPSGetStereoWidenGain_dB();

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_DPSSetStereoWidenGain_dB(float gain);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_DPSGetKidSafeEnabled();

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_DPSSetKidSafeEnabled(int enable);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_FcKnobMoved(int i, int Fc);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_QKnobMoved(int i, int Q);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_GKnobMoved(int i, int gain);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_GetFcKnob(int i);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_GetQKnob(int i);

        [DllImport("DPSDriverLib.dll")]
        public static extern int DPSDriverLib_GetGKnob(int i);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_YLimSetEnabled(bool enable);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_YLimSetInputGain(float gain);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_YLimSetThreshold(float thresh);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_YLimSetCeiling(float amp);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_YLimSetReleaseTime(float time);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_YLimEnableSoftClip(bool enable);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_W1FastLimSetEnabled(bool enable);

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_W1FastLimSetInputs(float thresh, float ceil, float release);

		/// <summary>
		/// These four imports lack the DPSDriverLib_ prefix, so their entry point names differ from
		/// the rest; the stereo widening wrappers call them when the output type is headphones.
		/// </summary>
		[DllImport("DPSDriverLib.dll")]
		public static extern void DPSSetHeadphonesEnabled(int enable);

		[DllImport("DPSDriverLib.dll")]
		public static extern int DPSGetHeadphonesEnabled();

		[DllImport("DPSDriverLib.dll")]
		public static extern void DPSSetHeadphonesMode(int mode);

		[DllImport("DPSDriverLib.dll")]
		public static extern int DPSGetHeadphonesMode();

        [DllImport("DPSDriverLib.dll")]
        public static extern void DPSDriverLib_SetRtaEnabled(bool enable);

		[DllImport("DPSDriverLib.dll")]
		public static extern int DPSDriverLib_GetRtaValues(float [] rtaVals);

        public delegate int FftCallback(IntPtr fftValsLeftRe, IntPtr fftValsLeftIm, IntPtr fftValsRightRe, IntPtr fftValsRightIm, Int32 num);

        /// <summary>
        /// Holds the handle from DPSDriverLib_Create; it is IntPtr.Zero until Create runs.
        /// </summary>
        private IntPtr fDpsDriverInterface;

        /// <summary>
        /// Singleton class to implement DPS functionality based on the DPS library
        /// </summary>
        #region Singleton code

        static DPSDriverManager()
        {
            // Runs once before the type is first used. Each path appends a per-output folder and
            // the same file name straight onto ProfilesDir, so that directory string needs a
            // trailing separator.
            kHeadphoneSwPath = ProfileManager.ProfilesDir() + "Headphones\\stereo_widen.bswt";
            kBuiltInSwPath = ProfileManager.ProfilesDir() + "Built-In\\stereo_widen.bswt";
            kExternalSwPath = ProfileManager.ProfilesDir() + "External\\stereo_widen.bswt";
        }

        private DPSDriverManager()
        {
        }

        public static DPSDriverManager Instance
        {
            get
            {
                return instance; 
            }
        }
        #endregion

        static string kHeadphoneSwPath;
        static string kBuiltInSwPath;
        static string kExternalSwPath;


        public void Create()
        {
            // Call before ConfigureDrivers, RestoreDrivers, GetDeviceNameAtIndex, SetOutputDevice
            // or Destroy, which all pass this handle; calling it again replaces the stored handle
            // without destroying the earlier one.
            fDpsDriverInterface = DPSDriverLib_Create();
        }

        public void Destroy()
        {
            // The field keeps its old value after this, so call Create again before any further
            // handle-based call.
            DPSDriverLib_Destroy(fDpsDriverInterface);
        }

        public int ConfigureDrivers(bool setMaxVol)
        {
			string appId = "YOUR_APP_ID";
			// The key file path is built from the application's base directory and passed as the
			// native licFile argument; isFixed is always false here, and the native int result is
			// returned unchanged.
			string keyPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "speechmodes.dat");
            return DPSDriverLib_ConfigureDrivers(fDpsDriverInterface, appId, keyPath, setMaxVol, false);
        }

        public void RestoreDrivers()
        {
            DPSDriverLib_RestoreDrivers(fDpsDriverInterface);
        }

        public string GetDeviceNameAtIndex(int idx)
        {
            // Capacity 40 is the room the native call has to write the name; the result is
            // whatever the library left in the buffer.
            System.Text.StringBuilder devName = new System.Text.StringBuilder(40);
            DPSDriverLib_GetDeviceNameAtIndex(fDpsDriverInterface, idx, devName);
            return devName.ToString();
        }

        public bool SetOutputDevice(string devName)
        {
            return DPSDriverLib_SetOutputDevice(fDpsDriverInterface, devName);
        }

        public bool DPSGetDPSEnabled()
        {
            // Only a native result of exactly 1 counts as enabled; 0, 2 or -1 all give false.
            if(1 != DPSDriverLib_DPSGetDPSEnabled())
                return false;

            return true;
        }

        public void DPSSetDPSEnabled(bool enable)
        {
            DPSDriverLib_DPSSetDPSEnabled(enable ? 1 : 0);
        }

        public int DPSLoadPresetBuffer(string buffer)
        {
            // buffer.Length counts the string's UTF-16 characters and is passed as the length; a
            // null buffer throws here before the native call.
            int retVal = DPSDriverLib_DPSLoadPresetBuf(buffer, buffer.Length);

            // Stereo widening, or the headphones flag for headphones output, is switched off
            // before the event fires, so handlers read the final state.
            Instance.DPSSetStereoWidenEnabled(false);
            OnNewProfileLoaded(EventArgs.Empty);
            return retVal;
        }

        public int DPSLoadStereoWidenProfile(string fname)
        {
            return DPSDriverLib_DPSLoadStereoWidenProfile(fname);
        }

        /// <summary>
        /// For headphones output it reads the native headphones flag, otherwise the stereo widen
        /// flag; in both cases only 1 means enabled.
        /// </summary>
        public bool DPSGetStereoWidenEnabled()
        {
            bool retVal = false;
            if (Properties.Settings.Default.OutputType == (int)Properties.Settings.OutputTypes.kOutputTypeHeadphones)
            {
                retVal = (1 == DPSGetHeadphonesEnabled());
            }
            else
            {
                retVal = (1 == DPSDriverLib_DPSGetStereoWidenEnabled());
            }
            return retVal;
        }

        public void DPSSetStereoWidenEnabled(bool enabled)
        {
            // Keeps the two flags exclusive: the flag not matching the output type is cleared,
            // then the matching one is set. Calling this again after the output type changes moves
            // the enabled state across.
            if(Properties.Settings.Default.OutputType == (int)Properties.Settings.OutputTypes.kOutputTypeHeadphones)
            {
                DPSDriverLib_DPSSetStereoWidenEnabled(0);
                DPSSetHeadphonesEnabled(enabled ? 1 : 0);
            }
            else {
                DPSSetHeadphonesEnabled(0);
                DPSDriverLib_DPSSetStereoWidenEnabled(enabled ? 1 : 0);
            }
        }

        public float DPSGetStereoWidenGain()
        {
            float retVal;

            // For headphones the headphones mode integer comes back as a float, so there it is a
            // mode number, not a gain.
            if (Properties.Settings.Default.OutputType == (int)Properties.Settings.OutputTypes.kOutputTypeHeadphones)
            {
                retVal = DPSGetHeadphonesMode();
            }
            else
            {
                retVal = DPSDriverLib_DPSGetStereoWidenGain();
            }
            return retVal;
        }

        public void DPSSetStereoWidenGain(float gain)
        {
			if (Properties.Settings.Default.OutputType == (int)Properties.Settings.OutputTypes.kOutputTypeHeadphones)
			{
                // The float is truncated to an int mode, so 2.9 becomes mode 2 and -0.5 becomes 0.
                DPSSetHeadphonesMode((int)gain);
			}
            else
			{
                DPSDriverLib_DPSSetStereoWidenGain(gain);
			}
        }

        public bool DPSGetHeadphoneHearEnabled()
        {
            if (1 != DPSDriverLib_DPSGetKidSafeEnabled())
                return false;

            return true;
        }

        public void DPSSetHeadphoneHearEnabled(bool enabled)
        {
            DPSDriverLib_DPSSetKidSafeEnabled(enabled ? 1 : 0);
        }

        /// <summary>
        /// The band index and value are forwarded as given, with no range check on the managed
        /// side.
        /// </summary>
        public void DPSSetFcForBand(int i, int Fc)
        {
            DPSDriverLib_FcKnobMoved(i, Fc);
        }

        public void DPSSetQForBand(int i, int Q)
        {
            DPSDriverLib_QKnobMoved(i, Q);
        }

        public void DPSSetGainForBand(int i, int gain)
        {
            DPSDriverLib_GKnobMoved(i, gain);
        }

        public int DPSGetFcForBand(int i)
        {
            return DPSDriverLib_GetFcKnob(i);
        }

        public int DPSGetQForBand(int i)
        {
            return DPSDriverLib_GetQKnob(i);
        }

        public int DPSGetGainForBand(int i)
        {
            return DPSDriverLib_GetGKnob(i);
        }
    }
}

/*
 * Tracks a 30-day trial from an install timestamp kept in the current user's registry and runs a
 * one-shot timer once that trial has run out. SaveInstallDate writes the current time in ticks
 * only when no value exists yet, and TrialEndDate, TrialDaysLeft and TrialExpired are all derived
 * from that stored value. With no days left, StartTrialTimer sets TrialMode, and ten minutes later
 * StopTrialTimer clears it and sets the expired flag. All state is static.
 */
using DPSApp2.Properties;
using Microsoft.Win32;
using System;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

namespace DPSApp2
{
    class BetaTrialMgr
    {
        // trial mode configuration
        private static string	kUSerRoot				= "HKEY_CURRENT_USER";
        private static string	kTimeoutSubKey			= @"Software\{07862B02-7C85-40b1-86DE-126302A9D3CA}";
        private static string	kTimeoutKeyName			= kUSerRoot + "\\" + kTimeoutSubKey;
        private static String	kTimeoutValueName		= "ks941mv7e2";
        
        public static Boolean	TrialExpired
        {
            get 
            {
                // Before the end date this is false even if the flag was set; afterwards it
                // returns whatever StopTrialTimer or the setter stored.
                return DateTime.Today > TrialEndDate( ) ? fTrialExpired : false; 
            }
            set 
            {
                fTrialExpired = value; 
            } 
        }

        public static Boolean	TrialMode
        {
            get
            {
                return fTrialMode;
            }
            set
            {
                fTrialMode = value;
            }
        }

        public static Boolean   BetaExpired
        {
            get
            {
                return false;
            }
        }

        private static string kTrailDateSubKey = @"Software\{BC1AC50C-927D-4B7A-978F-B1DA710D7C2C}";
        private static string kTrialDateKeyName = kUSerRoot + "\\" + kTrailDateSubKey;
        private static String kTrialDateValueName = "d73kd83j8";
        private static uint kTrialTimerSubsequent = 600000;             // 10 minutes
        
        public static System.Timers.Timer       fTrialTimer             = new System.Timers.Timer();
        private static long                     fTrialTimeStart         = 0;
        private static Boolean                  fTrialExpired           = false;
        private static Boolean                  fTrialMode              = false;

        public static DateTime TrialEndDate()
        {
            // With no stored date GetInstallDate gives 0, which is 1 January of year 1, so the end
            // date is long past and TrialDaysLeft returns 0.
            return new DateTime(GetInstallDate()).AddDays(30);
        }

        public static int TrialDaysLeft()
        {
            // Partial days round up and past dates clamp to zero; an end date 10 days and 3 hours
            // away gives 10.125, reported as 11.
            return (int)Math.Max(0, Math.Ceiling((TrialEndDate() - DateTime.Now).TotalDays));
        }

        public static uint TrialTimerSubsequent
        {
            get { return kTrialTimerSubsequent; }
        }

        public static void CheckBetaStatus( )
        {
            if ( BetaExpired == true  )
            {
                DpsMessages.ShowInfoMsg( Resources.BetaExpired );
            }
        }

        private static void OnTrialTimerElapsed( object source, ElapsedEventArgs args )
        {
            StopTrialTimer( );
        }

        public static void StartTrialTimer( )
        {
            // The timer runs only once no trial days are left.
            if ( TrialDaysLeft( ) > 0 )
                return;

            fTrialTimer.Interval = kTrialTimerSubsequent;
            // One-shot: the timer fires once, 600000 ms (ten minutes) after Start.
            fTrialTimer.AutoReset = false;
            // The handler runs on a thread-pool thread because the timer has no
            // SynchronizingObject.
            fTrialTimer.Elapsed += OnTrialTimerElapsed;
            fTrialTimer.Start( );

            TrialMode = true;
        }

        public static void StopTrialTimer()
        {
            TrialMode = false;
            TrialExpired = true;
        }

        public static void SaveInstallDate()
        {
            long installDate = GetInstallDate();
            
            // Writes only when nothing was stored, so later calls keep the first install time.
            if( installDate == 0 )
            {
                Registry.SetValue(kTrialDateKeyName, kTrialDateValueName, DateTime.Now.Ticks, RegistryValueKind.QWord );
            }

        }

        public static long GetInstallDate()
        {
            // Registry.GetValue returns null when the key is missing and the default 0 when only
            // the value is missing; both cases yield 0.
            object installDate = Registry.GetValue( kTrialDateKeyName, kTrialDateValueName, 0 );
            
            if ( installDate != null )
            {
                return Convert.ToInt64( installDate );
            }

            return 0;
        }
    }
}

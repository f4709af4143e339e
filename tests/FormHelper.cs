using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FF14MMP.Tests {
    /// <summary>
    /// Reaches MainForm's private controls and methods, and the program's settings, by reflection.
    /// </summary>
    static class FormHelper {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        static readonly Type SettingsType = typeof( MainForm ).Assembly.GetType( "FF14MMP.Properties.Settings" );

        public static ApplicationSettingsBase Settings {
            get { return (ApplicationSettingsBase)SettingsType.GetProperty( "Default" ).GetValue( null ); }
        }

        /// <summary>Puts every setting back to its default and saves them.</summary>
        public static void ResetSettings() {
            foreach( SettingsProperty property in Settings.Properties ) {
                Settings[property.Name] = TypeDescriptor.GetConverter( property.PropertyType )
                    .ConvertFromInvariantString( (string)property.DefaultValue );
            }
            Settings.Save();
        }

        /// <summary>A settings object read anew from what was saved, as the next start reads it.</summary>
        public static ApplicationSettingsBase SavedSettings() {
            return (ApplicationSettingsBase)Activator.CreateInstance( SettingsType, true );
        }

        public static MainForm ShowForm() {
            var form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Get<T>( object obj, string field ) {
            return (T)obj.GetType().GetField( field, Private ).GetValue( obj );
        }

        public static object Call( object obj, string method, params object[] args ) {
            return obj.GetType().GetMethod( method, Private ).Invoke( obj, args );
        }

        /// <summary>Pumps the form's events until the condition holds or the time is up.</summary>
        public static bool WaitFor( Func<bool> condition, int milliseconds = 5000 ) {
            var watch = Stopwatch.StartNew();
            while( !condition() ) {
                if( watch.ElapsedMilliseconds > milliseconds ) { return false; }
                Application.DoEvents();
                Thread.Sleep( 20 );
            }
            return true;
        }
    }
}

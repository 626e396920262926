/*
 * Reads every appSettings key into a dictionary and has Host build the services from it and the
 * configuration file path. It then shows the FIAS address view in a form sized to the view. Host
 * releases the services when the form closes.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using ObteTor.Classifiers.Controls;

namespace AddressWindow
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            var appSettings = ConfigurationManager.AppSettings;
            var settings = appSettings.AllKeys.ToDictionary(k => k, k => appSettings[k]);
            var services = Host.Initialize(settings, AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);

            Application.EnableVisualStyles();
            var form = new Form { Text = "Адрес по ФИАС", AutoScroll = true };
            var view = new AddressFiasExtendetView { Dock = DockStyle.Fill };
            form.ClientSize = view.Size;
            form.Controls.Add(view);
            view.SetDataSource(null, services, AddressFiasView.EntityTypeEnum.Legal, true, true);
            form.FormClosed += (s, e) => Host.Deinitialize(services);
            Application.Run(form);
        }
    }
}

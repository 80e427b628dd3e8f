/*
 * Starts the desktop application: it applies the UI culture from settings, then loops through
 * login, role selection and, for admins, entry into the server's active instance, before running
 * the main window with a User built from that session. The loop ends when the main window closes
 * without asking for a new login, or when login is cancelled. Exactly six command-line arguments
 * supply credentials and a server URL for a login without the dialog on the first pass. Errors are
 * shown in message boxes. A separate helper fills a sample Config and writes it as XML.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using LorbeDex.Structure;
using LorbeDex.Properties;
using System.Threading;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;
using WeifenLuo.WinFormsUI.Docking;
using LorbeDex.Services;
using LabMUStudio_Common.Utils;
using LorbeDex.UI;
using Aurora;

namespace LorbeDex
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                startLabMUStudio(args);
            }
            catch (Exception ex)
            {
                // Shows only the exception message, in a plain error box, for anything that
                // escapes startLabMUStudio.
                MessageBox.Show(ex.Message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static void startLabMUStudio(string[] args)
        {
            try
            {
                // ACS Silent Login
                // IMPORTANT NOTE: ACS Silent login uses the same arguments as Remote Session.

                bool Autologin = true;
                string _globalUserName;
                string _globalUserPassword;
                string _globalServerURL;
                int ConnectionMode;
                // The parsed user name, password and URL are used only when exactly six arguments
                // were passed.
                CommonFunctions.parseArguments(args, out _globalUserName, out _globalUserPassword, out _globalServerURL, out ConnectionMode);

                // Here we apply the user culture from settings to the dictionary used in presentation
                CultureInfo CI = new CultureInfo(Settings.Default.UsedCulture);
                if (CI != null)
                {
                     Thread.CurrentThread.CurrentUICulture = CI;
                }

                // Both calls must come before the first form is created, which is why they precede
                // the login loop.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // begins login procedure
                DialogResult lr = DialogResult.None;
                DialogResult rr = DialogResult.None;

                // rr stays non-OK, or is set back to Retry, whenever the user must go through
                // login again.
                while (rr != DialogResult.OK)
                {
                    // A fresh Server is created on each pass and disposed at the end of it,
                    // including after continue and after the main window closes.
                    using (Services.Server server = new Services.Server())
                    {
                        // Autologin can only stay true while six arguments are present; every
                        // failure path below clears it, so later passes show the login dialog.
                        if ((args.Length == 6) && (Autologin != false)) // Remote session. Possible ACS LogIn
                        {
                            server.UserID = _globalUserName;
                            server.Password = _globalUserPassword;
                            server.ServerURL = _globalServerURL;
                        }
                        else
                        {
                            Autologin = false;
                        }
                        LoginForm lf = new LoginForm(server, Autologin);
                        // With autologin the dialog is not shown and the form's DialogResult
                        // property is read as it stands after construction.
                        if (!Autologin)
                            lr = lf.ShowDialog();
                        else
                            lr = lf.DialogResult;
                        if (lr == DialogResult.OK)
                        {
                            chooseRoleForm role = new chooseRoleForm(server);
                            // When the role form reports Auto, the role dialog is skipped and the
                            // choice counts as confirmed.
                            if (!role.Auto)
                                rr = role.ShowDialog();
                            else
                                rr = DialogResult.OK;
                            if (rr == DialogResult.OK)
                            {
                                if (role.SelectedRole == UserRoleType.Admin)
                                {
                                    long config_id = server.activeConfigKey();
                                    server.SelectedInstance = config_id;
                                    // A result of -1 means no instance could be entered, so the
                                    // session is logged out and the loop restarts.
                                    int response2 = server.EnterInstance();
                                    if (response2 == -1)
                                    {
                                        MessageBox.Show(Messages.NoServerInstance, Labels.LabMUStudio, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        server.Logout();
                                        rr = DialogResult.Retry;
                                        continue;
                                    }
                                }
                                UserProfile up = server.GetUserProfile;
                                User user = new User(role.SelectedRole, server.UserID,up,server.Password);
                                // Application.Run blocks until the main window closes; the static
                                // reLogin flag is checked only after that.
                                Application.Run(new MainForm(CI, server, user, lf.InitManager));
                                if (MainForm.reLogin)
                                {
                                    rr = DialogResult.Retry;
                                    Autologin = false;
                                }
                                else
                                {
                                    return;
                                }
                            }
                            else
                            {
                                // Declining role selection logs out and returns to the login
                                // dialog on the next pass.
                                server.Logout();
                                Autologin = false;
                            }
                        }
                        else if (lr == DialogResult.Cancel)
                        {
                            // Cancelling login leaves the method without calling Logout.
                            return;
                        }
                        else
                        {
                            // Any other login result repeats the loop with the interactive dialog.
                            Autologin = false;
                        }
                    }
                }
            }
            catch (LabMUStudioException ex)
            {
                // The messages travel in the exception's Data collection; each value is cast to
                // string and shown in its own box.
                foreach (DictionaryEntry de in ex.Data)
                {
                    MessageBox.Show(((string)de.Value), Labels.LabMUStudio, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds a Config with one room alias and one-element layout, modules and sections arrays
        /// whose elements stay null, then writes it to a fixed file path through Config.setXML.
        /// </summary>
        private static void pruebaSerialize()
        {
            Config c = new Config();

            Header header = new Header();
            header.id = "Solnotra_studio";
            header.url = "www.zalvaro.example";
            header.name = "Sample Video Studio";
            header.type = "config";
            header.description = "Generic Video Studio Setup";
            
            Alias a = new Alias();
            a.id = "solnotraVideoRoom";
            a.name = "Solnotra Video Room";
            Alias[] aa = new Alias[1];
            aa[0] = a;

            c.header = header;
            c.rooms = aa;
            c.layout = new Link[1];
            c.modules = new Alias[1];
            c.sections = new Alias[1];
            
            Config.setXML(c, "C:/Temp/prueba.xml");
            return;
        }
    }
}

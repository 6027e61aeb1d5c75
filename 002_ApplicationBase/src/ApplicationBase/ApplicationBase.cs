/*
 * Runs the start-up login sequence of a database application. It reads saved connection settings,
 * connects to SQL Server (asking for server credentials when needed), compares the database's
 * version with the entry assembly's version, may offer a database update, then shows a user login
 * and hands control to the overridable MainFunction. A splash window on its own thread is closed
 * before any dialog appears, and a tray icon is tied to the shared connection. After each
 * successful user login and before MainFunction runs, per-company schema adjustments and default
 * constant rows are applied with SQL. LoginDialog checks the chosen user name and password against
 * the user list from master data.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using DBAL;
using DBAL.Forms;
using DAL.Common;
using DAL;
using DAL.Masterdaten;



namespace ApplicationBase
{
	/// <summary>
	/// This class opens Connection to SQL Server. 
	/// Manages main login procedure and provides it as a base class
	/// for derived classes
	/// </summary>
	public class ApplicationBase
	{	
		/// <summary>
		/// Shared connection for every login attempt. StartUpLogin opens and closes it on each
		/// pass, and the server dialog replaces its Info.
		/// </summary>
		protected ServerConnection _Server;
		/// <summary>
		/// Splash window that starts running in the constructor. Every path that shows a dialog or
		/// message closes it first.
		/// </summary>
		private StartupFormThread _StartupFormThread;
		private ServerConnectionInfoNotifyIcon _ServerConnectionInfoNotifyIcon;


		/// <summary>
		/// Initializes the _Server Member and _StartUpFormThread member and the member
		/// </summary>
		protected ApplicationBase()
		{
			// The splash starts before the connection objects are built, so it is already visible
			// during that work.
			_StartupFormThread =new StartupFormThread(Assembly.GetEntryAssembly().GetName());
			_Server = new ServerConnection();
			_ServerConnectionInfoNotifyIcon=new ServerConnectionInfoNotifyIcon(_Server);
			// Registers the dialog handler for server errors. StartUpLogin switches it off while
			// opening the connection.
			DBAL.ServerErrorProcessingBase.ServerError=new DBAL.ServerErrorProcessingBase.ServerErrorHandler(DBAL.Forms.ServerErrorDialog.ServerErrorHandler);
		}


		/// <summary>
		/// Releases ServerConnectionInfoNotifyIcon  and closes Connection to SQL Server
		/// </summary>
		public void Dispose()
		{
			// Each release step has its own try, so a failure with the tray icon still lets the
			// connection close. Exceptions are swallowed because this runs from StartUpLogin's
			// finally block.
			try
			{
				if(_ServerConnectionInfoNotifyIcon!=null)
				{
					_ServerConnectionInfoNotifyIcon.NotifyIcon.Visible=false;
					_ServerConnectionInfoNotifyIcon.NotifyIcon.Dispose();
				}
			}
			catch (Exception)
			{
			}

			try
			{
				_Server.Close();
			}
			catch (Exception)
			{
			}
			
		}


		/// <summary>
		/// Closes the startup window, shows the server login dialog and stores the
		/// entered connection parameters in the configuration file.
		/// </summary>
		private DBLoginResult ShowServerLoginDialog()
		{
			// The splash is closed so it does not stay on screen next to the modal server dialog.
			if(_StartupFormThread!=null)
				_StartupFormThread.CloseStartUpForm();
			// The dialog is prefilled with the current connection info, which on the first pass
			// comes from the settings file.
			ServerLoginDialog logindialog=new ServerLoginDialog(_Server.Info);

			logindialog.ShowDialog();

			if(logindialog.DBLoginResult==DBLoginResult.Cancel)
				return DBLoginResult.Cancel;

			// These are written only when the dialog is not cancelled. They are the same three
			// keys StartUpLogin reads at start, so the next launch can connect without asking.
			DAL.Common.ConfigurationSettings.AppSettings["Servername"]=logindialog.Info.Server;
			DAL.Common.ConfigurationSettings.AppSettings["Benutzername"]=logindialog.Info.LoginInfo.LoginName;
			DAL.Common.ConfigurationSettings.AppSettings["Passwort"]=logindialog.Info.LoginInfo.Password;

			// The new info takes effect at the next _Server.Open in the StartUpLogin loop.
			_Server.Info=logindialog.Info;

			return logindialog.DBLoginResult;
		}


		/// <summary>
		/// Asks whether the database should be updated to the program version. If the user agrees,
		/// it shows a wait form and runs DatabaseUpdate on the UI thread. It calls md.Clear() only
		/// when the update finished without an exception.
		/// </summary>
		private void InternalPerformDatabaseUpdate(MasterDaten md)
		{
			
			if(MessageBox.Show("Die Version der Datenbank stimmt nicht mit der Programmversion überein!\nSoll ein Update durchgeführt werden?","Datenbankupdate",
				MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation)== DialogResult.Yes)
			{
				Form frm= new WaitUpdate();
				frm.Show();
				// Refresh paints the wait form at once, because the update below blocks the UI
				// thread and would otherwise keep it from painting.
				frm.Refresh();
				bool OK=false;
				try
				{
					DAL.DatabaseUpdate.DatabaseUpdate dbu=new DAL.DatabaseUpdate.DatabaseUpdate(_Server.CurrentDatabase,md,Assembly.GetEntryAssembly().GetName());
					// The backup question chooses the overload: PerformUpdate(false) when the user
					// confirms a backup, the parameterless call otherwise.
					if(MessageBox.Show("Datensicherung durchgeführt?","Datenbankupdate",MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation)== DialogResult.Yes)
						dbu.PerformUpdate(false);
					else
						dbu.PerformUpdate();
					OK=true;

				}
				catch(Exception ex)
				{
					// The failure is reported here, and execution still falls through so the wait
					// form is closed.
					MessageBox.Show(ex.Message,"Fehler beim Datenbankupdate",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					OK=false;
				}

				frm.Close();
				// After a failure md is left as it is, and StartUpLogin's repeated version check
				// decides what happens next.
				if(!OK)
					return;
				md.Clear();
			}
		}


		/// <summary>
		/// Entry point for the application. Enables shutdown if Database version is not
		/// compatible to the assembly version.
		/// Displays dialog to login and calls MainFunction after valid login.
		/// </summary> 
		/// <returns> 0 = error or cancel</returns>
		protected int StartUpLogin()
		{
			// Default entry: the Administrator account is hidden in the user list.
			return StartUpLogin(false);
		}


		/// <summary>
		/// Entry point for the application. Enables shutdown if Database version is not
		/// compatible to the assembly version.
		/// Displays dialog to login and calls MainFunction after valid login.
		/// </summary> 
		/// <returns> 0 = error or cancel</returns>
		protected int StartUpLogin(bool ShowAdministratorAccount)
		{
      // File name, key and XML root must be set before the first AppSettings read below, because
      // those reads depend on them.
      string AppConfigFileName = "GALLELIN.config";
			ConfigurationSettings.ConfigFileName = AppConfigFileName;
			ConfigurationSettings.CryptoKey = "CONFIG_CRYPTO_KEY_PLACEHOLDER";
			ConfigurationSettings.AppSettings.XmlRoot = "configuration/appSettings";
			// A missing key yields null here, and any null forces the server dialog on the first
			// pass.
			string il_Servername=ConfigurationSettings.AppSettings["Servername"];
			string il_Benutzername=ConfigurationSettings.AppSettings["Benutzername"];
			string il_Passwort=ConfigurationSettings.AppSettings["Passwort"];

			// Info is built even from null values, so the server dialog always has an object to
			// prefill.
			_Server.Info=new ServerConnectionInfo(il_Servername,new LoginInfo(il_Benutzername,il_Passwort));

			// rc is not changed below, so the method returns 0 once both loops end.
			int rc=0;

			// lv_ButtonLoginEnabled zwingt den Connect und damit die Loginanzeige
			bool lv_ButtonLoginEnabled=false;
			// The outer try makes Dispose run however the loop ends, including the early return on
			// cancel.
			try
			{
				// One pass per connection attempt. It repeats while lv_ButtonLoginEnabled is true,
				// which is set on an open failure, a version refusal or F7 in the user login.
				do
				{
					// On the first pass the dialog appears only when a setting is missing. On a
					// later pass the flag is always true, so the dialog is shown.
					if(il_Servername==null || il_Benutzername==null || il_Passwort==null || lv_ButtonLoginEnabled==true)
					{
						if(ShowServerLoginDialog()==DBLoginResult.Cancel)
							return 0;
					}
					// From here on the saved values no longer count. Credentials come only through
					// _Server.Info, which the dialog sets.
					il_Benutzername=null;
					il_Passwort=null;
					try
					{
						// Suppressing the registered error handler during Open means a failed
						// connect produces only the message box below. It is set back to false
						// only after Open succeeds.
						DBAL.ServerErrorProcessingBase.SuspressErrorHandler=true;
						try
						{
							_Server.Open();
						}
						catch(Exception ex)
						{
							if(_StartupFormThread!=null)
								_StartupFormThread.CloseStartUpForm();
							MessageBox.Show(null,ex.Message,"Fehler beim Öffnen der Datenbankverbindung",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
							lv_ButtonLoginEnabled=true;
							// In a do-while, continue jumps to the while test. The flag is true,
							// so the server dialog is shown again, and the inner finally closes
							// _Server first.
							continue;
						}
						DBAL.ServerErrorProcessingBase.SuspressErrorHandler=false;
						lv_ButtonLoginEnabled=false;

						// Master data is read from the open database. It supplies the version,
						// users and companies used below.
						MasterDaten md=new MasterDaten(_Server.CurrentDatabase);
						_StartupFormThread.CloseStartUpForm();

						AssemblyName ApplicationVersion=Assembly.GetEntryAssembly().GetName();

						// Refuses a database newer than the program, comparing major and then
						// minor; build is ignored. Example: database 3.1 with program 3.0 is
						// refused, while database 2.9 with program 3.0 moves on to the update
						// check.
						if(md.Version.Major>ApplicationVersion.Version.Major || (md.Version.Major==ApplicationVersion.Version.Major && md.Version.Minor>ApplicationVersion.Version.Minor))
						{
							MessageBox.Show("Die Datenbank kann mit dieser Programmversion von GalleLin nicht bearbeitet werden. Es wird mindestens die Version "+md.Version.Major+"."+md.Version.Minor+"von GalleLin benötigt.","Datenbankfehler",MessageBoxButtons.OK,MessageBoxIcon.Stop);
							lv_ButtonLoginEnabled=true;
							// Returns to the server dialog so another server or database can be
							// chosen.
							continue;
						}

						// A major or minor difference left at this point means the database is
						// older. An update is offered only when ForceDatabaseUpToDate returns
						// true.
						if((ApplicationVersion.Version.Major!=md.Version.Major || ApplicationVersion.Version.Minor!=md.Version.Minor) && ForceDatabaseUpToDate())
							InternalPerformDatabaseUpdate(md);


						// Same test after the offer. If md still reports a different major or
						// minor version (update declined or failed), the user is told a program
						// update is needed and is sent back to the server dialog.
						if((ApplicationVersion.Version.Major!=md.Version.Major || ApplicationVersion.Version.Minor!=md.Version.Minor) && ForceDatabaseUpToDate())
						{
							MessageBox.Show("Die Datenbank kann mit dieser Programmversion von GalleLin nicht bearbeitet werden. Es wird mindestens die Version "+ApplicationVersion.Version.Major+"."+ApplicationVersion.Version.Minor+"der Datenbank benötigt.\nProgrammUpdate ist erforderlich!","Hinweis auf ProgrammUpdate",MessageBoxButtons.OK,MessageBoxIcon.Stop);
							lv_ButtonLoginEnabled=true;
							continue;
						}

						// Only build numbers can differ here, or the check is switched off.
						// Example: program 3.2.15 with database 3.2.10 runs
						// PerformVersionUpdate(null). Its exceptions are ignored so the login
						// continues.
						if(ApplicationVersion.Version.Build>md.Version.Build)
						{
							try
							{
								DAL.DatabaseUpdate.DatabaseUpdate dbu=new DAL.DatabaseUpdate.DatabaseUpdate(_Server.CurrentDatabase, md, Assembly.GetEntryAssembly().GetName());
								dbu.PerformVersionUpdate(null);
							}
							catch
							{
							}
						}

						// The user login repeats while MainFunction returns non-zero. A return of
						// 0, or a cancelled dialog, ends this loop; with the flag false that also
						// ends the outer loop.
						bool ManualLogin=false;
						do
						{
							ManualLogin=false;
							LoginDialog ld=new LoginDialog(md.Benutzer, ShowAdministratorAccount);
							// F7 in the dialog returns Retry. The flag sends the outer loop back
							// to the server dialog.
							if(ld.ShowDialog()==DialogResult.Retry)
							{
								lv_ButtonLoginEnabled=true;
								break;
							}
							// Escape or closing the window leaves DialogResult at Cancel and
							// ManualLogin false, so both loops end.
							if(ld.DialogResult==DialogResult.OK)
							{
								// Both run after every successful user login, before MainFunction.
								ProgrammUpdateDurchfuehrenJN(md,_Server.CurrentDatabase);
								ManuellesDatenbankUpdate(md,_Server.CurrentDatabase);

								// The per-user settings section is keyed by user name and must be
								// set before MainFunction reads user settings.
								DAL.Common.ConfigurationSettings.UserAppSettings.XmlRoot="configuration/GalleLinUser/"+ld.BenutzerItemView.Benutzername;
								ManualLogin=MainFunction(md,ld.BenutzerItemView)!=0;
							}
						}while(ManualLogin==true);
					}
					finally
					{
						// The connection is closed after every pass, including continue, break and
						// return. Errors are swallowed so the outer loop can go on.
						try
						{
							_Server.Close();
						}
						catch (Exception)
						{
						}
					}
				}while(lv_ButtonLoginEnabled==true);
			}
			finally
			{
				// Dispose closes _Server once more and removes the tray icon; its errors are
				// swallowed.
				Dispose();
			}


			return rc;
		}


		/// <summary>
		/// override this method in derived class to enable or disable version check of
		/// database
		/// </summary>
		/// <returns>true (is not overriden) if database version must fit application version</returns>
		protected virtual bool ForceDatabaseUpToDate()
		{
			// Default: the database's major and minor version must equal the program's.
			return true;
		}//ForceDatabaseUpToDate


		/// <summary>
		/// override this method in the inherited class for main functionality after login
		/// </summary>
		/// <returns>0 (do nothing) if not overridden, or any value that is returned in overridden method</returns>
		public virtual int MainFunction()
		{
			// StartUpLogin does not call this overload; it calls the one taking master data and a
			// user.
			return 0;
		}//MainFunction


		/// <summary>
		/// Called after each successful user login. A non-zero result shows the login dialog again,
		/// and 0 ends the start-up loops.
		/// </summary>
		public virtual int MainFunction(MasterDaten md,BenutzerItemView Benutzer)
		{
			return 0;
		}//MainFunction


		/// <summary>
		/// For each company it reads constant PRJSCHALTER number 0 from that company's constants
		/// table. Unless the value starts with "N", it may show update hints based on the version
		/// number and date stored in md.
		/// </summary>
		public void ProgrammUpdateDurchfuehrenJN(MasterDaten md, Database Database)
		{
			FirmaItemView[] fil=md.Firmen;
			foreach(FirmaItemView fiv in fil)
			{
				Tabellennamen tabellennamen=new Tabellennamen(fiv.TabellenPräfix,fiv.Adresstabelle,fiv.Artikeltabelle,fiv.Konstantentabelle,fiv.Textbausteintabelle);
				string lv_query ="SELECT Wert FROM $KONSTANTEN$ WHERE Kennung = 'PRJSCHALTER' AND Nummer = 0";
				// ReplaceTablenames swaps the $...$ placeholders for this company's table names.
				lv_query=tabellennamen.ReplaceTablenames(lv_query);
				string lv_DbValue = (string)Database.ServerConnection.ExecuteScalar(lv_query);

				if (lv_DbValue.Substring(0,1) != "N")
				{
					// All three parts must be below their limits. Example: 1.1.19 shows the hint,
					// while 1.2.0 does not because the minor part is not below 2.
					if(md.Version.Major<2 && md.Version.Minor<2 && md.Version.Build<20)
						MessageBox.Show("Ihre GalleLin Version ist SEHR alt.\nAuf www.gallelin.at finden sie die aktuellste GALLELIN Version.","Update - Hinweis",MessageBoxButtons.OK,MessageBoxIcon.Information);
					// Shows the hint when the version date is more than 365 days before today.
					if((DateTime.Today-md.Version.Datum)>new TimeSpan(365,0,0,0,0))
						MessageBox.Show("Ihre GalleLin Version ist älter als 1 Jahr.\nAuf www.gallelin.at finden sie die aktuellste GALLELIN Version.","Update - Hinweis",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			}
		}


		/// <summary>
		/// For every company it applies schema adjustments and inserts default constant rows. Each
		/// schema block runs only while today is before its fixed cutoff date. The renames, the
		/// drop and the inserts check for existence first, so repeating them at each login changes
		/// nothing once applied.
		/// </summary>
		private void ManuellesDatenbankUpdate(MasterDaten md, Database Database)
		{
			FirmaItemView[] fil=md.Firmen;
			foreach(FirmaItemView fiv in fil)
			{
				Tabellennamen tabellennamen=new Tabellennamen(fiv.TabellenPräfix,fiv.Adresstabelle,fiv.Artikeltabelle,fiv.Konstantentabelle,fiv.Textbausteintabelle);
				string query ="";


				if(DateTime.Today<new DateTime(2026,12,31) )
				{
					// This column change has no existence check and is re-run at every login until
					// the cutoff.
					query="ALTER TABLE $AKTIVITAETEN$ ALTER COLUMN Bemerkung nvarchar(3000) not null";
					query=tabellennamen.ReplaceTablenames(query);
					Database.ServerConnection.ExecuteSQLQuery(query);
				}
				if(DateTime.Today<new DateTime(2026,12,31))
				{
					query="ALTER TABLE $KONSTANTEN$ ALTER COLUMN Bezeichnung nvarchar(100) not null";
					query=tabellennamen.ReplaceTablenames(query);
					Database.ServerConnection.ExecuteSQLQuery(query);
				}
				if(DateTime.Today<new DateTime(2026,12,31) )
				{
					// The syscolumns/sysobjects lookup makes the rename happen only while the old
					// column name still exists.
					query="if (exists (select 'Kalkulatinszeit' from syscolumns as c, sysobjects as o where c.id = o.id and o.name = '$ARTIKELZUSATZDATEN$' and c.name = 'Kalkulatinszeit')) begin EXEC SP_RENAME '$ARTIKELZUSATZDATEN$.Kalkulatinszeit', 'Kalkulationszeit' end ";
					query=tabellennamen.ReplaceTablenames(query);
					Database.ServerConnection.ExecuteSQLQuery(query);
				}
				if(DateTime.Today<new DateTime(2026,12,31) )
				{
					query="if (exists (select 'Gruppe' from syscolumns as c, sysobjects as o where c.id = o.id and o.name = '$ADRESSEN$' and c.name = 'Art')) begin EXEC SP_RENAME '$ADRESSEN$.Art', 'Adressart' end ";
					query=tabellennamen.ReplaceTablenames(query);
					Database.ServerConnection.ExecuteSQLQuery(query);
				}
				if(DateTime.Today<new DateTime(2026,12,31) )
				{
					query="if (exists (select 'Gruppe' from syscolumns as c, sysobjects as o where c.id = o.id and o.name = '$ADRESSEN$' and c.name = 'Gruppe')) begin EXEC SP_RENAME '$ADRESSEN$.Gruppe', 'Adressgruppe' end ";
					query=tabellennamen.ReplaceTablenames(query);
					Database.ServerConnection.ExecuteSQLQuery(query);
				}
				if(DateTime.Today<new DateTime(2026,12,31) )
				{
					query="if (exists (select 'Einkaufspreisteile' from syscolumns as c, sysobjects as o where c.id = o.id and o.name = '$EINKAUFSPREISE$' and c.name = 'Einkaufspreisteile')) begin EXEC SP_RENAME '$EINKAUFSPREISE$.Einkaufspreisteile', 'Lieferant_Einkaufspreis' end ";
					query=tabellennamen.ReplaceTablenames(query);
					Database.ServerConnection.ExecuteSQLQuery(query);
				}
				if(DateTime.Today<new DateTime(2026,12,31) )
				{
					query="if (exists (select 'Einstandspreisteile' from syscolumns as c, sysobjects as o where c.id = o.id and o.name = '$EINKAUFSPREISE$' and c.name = 'Einstandspreisteile')) begin EXEC SP_RENAME '$EINKAUFSPREISE$.Einstandspreisteile', 'Lieferant_Einstandspreis' end ";
					query=tabellennamen.ReplaceTablenames(query);
					Database.ServerConnection.ExecuteSQLQuery(query);
				}
				if(DateTime.Today<new DateTime(2026,12,31))
				{
					query="if (exists (select 'Garantierpreis' from syscolumns as c, sysobjects as o where c.id = o.id and o.name = '$ARTIKEL$' and c.name = 'Garantierpreis')) begin EXEC SP_RENAME '$ARTIKEL$.Garantierpreis', 'Garantiepreis' end ";
					query=tabellennamen.ReplaceTablenames(query);
					Database.ServerConnection.ExecuteSQLQuery(query);
				}
				if(DateTime.Today<new DateTime(2025,07,31))
				{
					// Renames a whole table rather than a column. It runs only if the table with
					// the new-style name exists.
					query = "if (exists (select * from sysobjects as o where o.name = '$ARTIKELBATCHNUMMERNEU$')) begin EXEC SP_RENAME '$ARTIKELBATCHNUMMERNEU$', '$ARTIKELBATCHNUMMER$' end ";
					query=tabellennamen.ReplaceTablenames(query);
					Database.ServerConnection.ExecuteSQLQuery(query);
				}
				if(DateTime.Today<new DateTime(2026,12,31) )
				{
					query="if (exists (select * from sysobjects as o where o.name = '$ADRESSEN$_WerbeCodes')) begin DROP TABLE $ADRESSEN$_WerbeCodes end ";
					query=tabellennamen.ReplaceTablenames(query);
					Database.ServerConnection.ExecuteSQLQuery(query);
				}
				// The insert runs only when no row with this Kennung and Nummer exists, so an
				// existing row keeps its value.
				query="IF (select count(*) from $KONSTANTEN$ where Kennung = 'AUFTRAGART' AND Nummer = 0) = 0"+
					"BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'AUFTRAGART', 'Auftragsart 00', ' ', 0, 0) END ";
				query = tabellennamen.ReplaceTablenames(query);
				Database.ServerConnection.ExecuteSQLQuery(query);
				query= "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PFADNAMEN' AND Nummer = 99) = 0"+
					"BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PFADNAMEN', 'Pfadname für GalleLin Datenverzeichnis', 'C:\\GalleLin Daten', 99, 0) END ";
				query = tabellennamen.ReplaceTablenames(query);
				Database.ServerConnection.ExecuteSQLQuery(query);

				// Default data path, written below only when the stored value is an empty string.
				string dbvalue = "C:" + @"\" + "GalleLin Daten";
				string paraVal = "C:" + @"\" + "GalleLin Daten";

				string q1 = "SELECT Wert FROM $KONSTANTEN$ WHERE Kennung = 'PFADNAMEN' AND Nummer = 99";
				q1 = tabellennamen.ReplaceTablenames(q1);
				string DBValueByKennung = (string)Database.ServerConnection.ExecuteScalar(q1);
				// The stored value replaces the initial default. A null result (no row) does not
				// equal "", so it does not trigger the update.
				paraVal = DBValueByKennung;

				if (paraVal == "")
				{
					string q2 = "UPDATE $KONSTANTEN$ SET Wert='#GalleLinDatenPath#' WHERE Kennung = 'PFADNAMEN' AND NUMMER =99";
					// The path is inserted with a plain string Replace before the table names are
					// replaced.
					q2 = q2.Replace(@"#GalleLinDatenPath#",dbvalue);
					q2 = tabellennamen.ReplaceTablenames(q2);
					Database.ServerConnection.ExecuteSQLQuery(q2);
				}
				query= "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PRJSCHALTER' AND Nummer = 101) = 0"+
				"BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PRJSCHALTER', 'Liefermenge anzeigen J/N', 'J', 101, 0) END ";
				query = tabellennamen.ReplaceTablenames(query);
				Database.ServerConnection.ExecuteSQLQuery(query);
				// This row is inserted with a fixed ID instead of NEWID().
				query= "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PRJSCHALTER' AND Nummer = 102) = 0"+
					"BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES('{00000000-0000-0000-0000-000000000502}', 'PRJSCHALTER', 'Auftragsbezeichnung anzeigen J/N', 'N', 102, 0) END ";
				query = tabellennamen.ReplaceTablenames(query);
				Database.ServerConnection.ExecuteSQLQuery(query);
				// The PROGSCHALTER rows store their default cut-off dates as text in Wert.
				query= "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 10) = 0"+
					"BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'Aktivitäten löschen, wenn Termin älter als ... ist', '01.01.2000', 10, 0) END ";
				query = tabellennamen.ReplaceTablenames(query);
				Database.ServerConnection.ExecuteSQLQuery(query);
				query= "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 12) = 0"+
					"BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'ArchivAngebote löschen, wenn Angebotsdatum älter als ... ist', '01.01.2000', 12, 0) END ";
				query = tabellennamen.ReplaceTablenames(query);
				Database.ServerConnection.ExecuteSQLQuery(query);
				query= "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 13) = 0"+
					"BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'ArchivAufträge löschen, wenn Auftragsdatum älter als ... ist', '01.01.2000', 13, 0) END ";
				query = tabellennamen.ReplaceTablenames(query);
				Database.ServerConnection.ExecuteSQLQuery(query);
				query= "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 15) = 0"+
					"BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'Belege (AB, AN, BE, LI, RE) löschen, wenn Belegdatum älter als ... ist', '01.01.2000', 15, 0) END ";
				query = tabellennamen.ReplaceTablenames(query);
				Database.ServerConnection.ExecuteSQLQuery(query);
				query= "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 50) = 0"+
					"BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'Einkaufskonditionen löschen, wenn Gültig bis älter', '01.01.2020', 50, 0) END ";
				query = tabellennamen.ReplaceTablenames(query);
				Database.ServerConnection.ExecuteSQLQuery(query);
				query= "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 110) = 0"+
					"BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'Kundeninfos löschen, die älter als ... sind', '01.01.2000', 110, 0) END ";
				query = tabellennamen.ReplaceTablenames(query);
				Database.ServerConnection.ExecuteSQLQuery(query);
				query= "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 120) = 0"+
					"BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'Lagerbewegungen löschen, die älter als ... sind', '01.01.2000', 120, 0) END ";
				query = tabellennamen.ReplaceTablenames(query);
				Database.ServerConnection.ExecuteSQLQuery(query);
				query= "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 160) = 0"+
					"BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'Provisionsabrechnungen löschen, wenn Rechnungsdatum älter als ... ist.', '01.01.2000', 160, 0) END ";
				query = tabellennamen.ReplaceTablenames(query);
				Database.ServerConnection.ExecuteSQLQuery(query);
				query= "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 220) = 0"+
					"BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'Verkaufskonditionen löschen, wenn Gültig bis älter', '01.01.2020', 220, 0) END ";
				query = tabellennamen.ReplaceTablenames(query);
				Database.ServerConnection.ExecuteSQLQuery(query);
				query= "IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 222) = 0"+
					"BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'Vertreterprovisionen löschen, wenn Gültig bis älter', '01.01.2000', 222, 0) END ";
				query = tabellennamen.ReplaceTablenames(query);
				Database.ServerConnection.ExecuteSQLQuery(query);


			}
		}//ManuellesDatenbankUpdate
	}//ApplicationBase



	/// <summary>
	/// Login Dialog window where users can select (combobox) from users.
	/// Password must fit to given password in this dialog, too.
	/// </summary>
	public class LoginDialog : Form
	{
		private LinkLabel LinkLabelLogin;
		private ComboBox ComboBoxBenutzer;

		/// <summary>
		/// BenutzerItemView is the selected dbuser or null, if user selects cancel in the dialogwindow
		/// </summary>
		public DAL.Masterdaten.BenutzerItemView BenutzerItemView=null;
		/// <summary>
		/// The full list is kept for the password check. The Administrator filter affects only the
		/// combo box.
		/// </summary>
		private DAL.Masterdaten.BenutzerItemView[] _BenutzerList=null;
		private System.Windows.Forms.TextBox TextBoxPassword;
		private System.Windows.Forms.Label LabelPassword;



		/// <summary>
		/// Default constructor
		/// </summary>
		public LoginDialog()
		{
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// get and set title for login dialog
			AssemblyName an=Assembly.GetEntryAssembly().GetName();
			// The title is taken from the entry assembly's name.
			this.Text=an.Name+" Login";

			// set login result to cancel;
			DialogResult=DialogResult.Cancel;
		}


		/// <summary>
		/// Handler for OnLoad will activate window if activated and select combobox.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			// Activate and Focus bring the dialog forward, and Select puts the keyboard on the
			// user combo box at once.
			Activate();
			this.Focus();
			ComboBoxBenutzer.Select();
		}

		/// <summary>
		/// Contructor should be used. Adds given List of initialized users _BenutzerList to the combobox.
		/// </summary>
		/// <param name="_BenutzerList">initialized list contained in masterdata structure</param>
		public LoginDialog(DAL.Masterdaten.BenutzerItemView[] _BenutzerList, Boolean ShowAdministratorAccount)
			: this()
		{
			this._BenutzerList=_BenutzerList;

			foreach ( DAL.Masterdaten.BenutzerItemView benutzer in _BenutzerList )
			{
				// Administrator is listed only when ShowAdministratorAccount is true.
				if( benutzer.Benutzername!="Administrator" || ShowAdministratorAccount)
					ComboBoxBenutzer.Items.Add(benutzer.Benutzername);
			}
			
			// The first listed user is preselected when there is any.
			if (ComboBoxBenutzer.Items.Count>0)
				ComboBoxBenutzer.SelectedIndex=0;
		}

		/// <summary>
		/// Handles keys before the controls do. Escape closes with the Cancel result set in the
		/// constructor. Return moves from the combo box to the next control or triggers login. F7
		/// closes with Retry. Returning true marks the key as handled.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			bool rc=true;
			switch(keyData)
			{
				case Keys.Escape:
					Close();
					break;
				case Keys.Return:
					if(ActiveControl==ComboBoxBenutzer)
						SelectNextControl(ComboBoxBenutzer,true,true,true,false);
					else
						LinkLabelLogin_LinkClicked(this,null);
					break;
				case Keys.F7:
					this.DialogResult=DialogResult.Retry;
					Close();
					break;
				default:
					rc=base.ProcessDialogKey (keyData);
					break;
			}
			return rc;
		}
				

		/// <summary>
		/// Required method for Designer support -- do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.LinkLabelLogin = new System.Windows.Forms.LinkLabel();
			this.ComboBoxBenutzer = new System.Windows.Forms.ComboBox();
			this.TextBoxPassword = new System.Windows.Forms.TextBox();
			this.LabelPassword = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// LinkLabelLogin
			// 
			this.LinkLabelLogin.Location = new System.Drawing.Point(290, 102);
			this.LinkLabelLogin.Name = "LinkLabelLogin";
			this.LinkLabelLogin.Size = new System.Drawing.Size(42, 23);
			this.LinkLabelLogin.TabIndex = 3;
			this.LinkLabelLogin.TabStop = true;
			this.LinkLabelLogin.Text = "Login";
			this.LinkLabelLogin.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelLogin_LinkClicked);
			// 
			// ComboBoxBenutzer
			// 
			this.ComboBoxBenutzer.DropDownHeight = 300;
			this.ComboBoxBenutzer.IntegralHeight = false;
			this.ComboBoxBenutzer.Location = new System.Drawing.Point(17, 26);
			this.ComboBoxBenutzer.Name = "ComboBoxBenutzer";
			this.ComboBoxBenutzer.Size = new System.Drawing.Size(315, 21);
			this.ComboBoxBenutzer.TabIndex = 1;
			// 
			// TextBoxPassword
			// 
			this.TextBoxPassword.Location = new System.Drawing.Point(128, 60);
			this.TextBoxPassword.Name = "TextBoxPassword";
			this.TextBoxPassword.PasswordChar = '*';
			this.TextBoxPassword.Size = new System.Drawing.Size(204, 20);
			this.TextBoxPassword.TabIndex = 2;
			// 
			// LabelPassword
			// 
			this.LabelPassword.Location = new System.Drawing.Point(17, 60);
			this.LabelPassword.Name = "LabelPassword";
			this.LabelPassword.Size = new System.Drawing.Size(106, 24);
			this.LabelPassword.TabIndex = 3;
			this.LabelPassword.Text = "Passwort";
			// 
			// LoginDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ClientSize = new System.Drawing.Size(419, 154);
			this.Controls.Add(this.LabelPassword);
			this.Controls.Add(this.TextBoxPassword);
			this.Controls.Add(this.ComboBoxBenutzer);
			this.Controls.Add(this.LinkLabelLogin);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "LoginDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "LoginDialog";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();

		}




		/// <summary>
		/// Handler for LinkLabelLogin_LinkClicked has finds clicked dbuser in _BenutzerList and performs
		/// password check. If password and dbuser are valid BenutzerItemView is set to found user.
		/// </summary>
		private void LinkLabelLogin_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Searches the list by exact match with the combo box text, which may also be typed.
			// The first match decides, and a wrong password leaves the dialog open.
			foreach(DAL.Masterdaten.BenutzerItemView benutzer in _BenutzerList)
			{
				if(benutzer.Benutzername==ComboBoxBenutzer.Text)
				{
					if(TextBoxPassword.Text==benutzer.Passwort)
					{
						this.BenutzerItemView=benutzer;
						// DialogResult is set to OK before Close so that ShowDialog returns OK to
						// StartUpLogin.
						DialogResult=DialogResult.OK;

						Close();
					}
					else
						MessageBox.Show(null,"Falsches Passwort.","Fehler",MessageBoxButtons.OK);
					return;

				}
			}
			// Reached only when no user name matched.
			MessageBox.Show(null,"Unbekanter Benutzername.","Fehler",MessageBoxButtons.OK);
		}


	}
}

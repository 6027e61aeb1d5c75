/*
 * Keeps settings as encrypted key/value entries in an XML file in the program's base directory.
 * Each AppSettingsSection maps to one element path, and its indexer loads the file on every read
 * or write, saving at once on write. Values are AES-encrypted with a key hashed from CryptoKey and
 * a random IV stored in front of the ciphertext, then Base64-encoded. ConfigFileName and CryptoKey
 * are read on every access, so changing them later redirects or re-keys all later reads and
 * writes.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace DAL.Common
{
	/// <summary>
	/// Einstellungen in der Konfigurationsdatei (GALLELIN.config neben dem Programm):
	/// &lt;add key="…" value="…"/&gt; Einträge unter dem Knoten XmlRoot, die Werte mit CryptoKey verschlüsselt.
	/// </summary>
	public class ConfigurationSettings
	{
		public static string ConfigFileName="GALLELIN.config";
		public static string CryptoKey="";

		private static AppSettingsSection _AppSettings=new AppSettingsSection("configuration/appSettings");
		private static AppSettingsSection _UserAppSettings=new AppSettingsSection("configuration/GalleLinUser");

		public static AppSettingsSection AppSettings
		{
			get { return _AppSettings; }
		}

		/// <summary>
		/// Einstellungen des angemeldeten Benutzers
		/// </summary>
		public static AppSettingsSection UserAppSettings
		{
			get { return _UserAppSettings; }
		}

		internal static string FilePath
		{
			// Resolved against the application base directory, not the current working directory.
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory,ConfigFileName); }
		}

		internal static string Encrypt(string Value)
		{
			using(Aes aes=NewAes())
			{
				// A fresh IV per value makes equal values encrypt differently; Decrypt takes it
				// back from the first 16 bytes.
				aes.GenerateIV();
				byte[] plain=Encoding.UTF8.GetBytes(Value);
				byte[] cipher=aes.CreateEncryptor().TransformFinalBlock(plain,0,plain.Length);
				byte[] result=new byte[aes.IV.Length+cipher.Length];
				aes.IV.CopyTo(result,0);
				cipher.CopyTo(result,aes.IV.Length);
				return Convert.ToBase64String(result);
			}
		}

		internal static string Decrypt(string Value)
		{
			byte[] data=Convert.FromBase64String(Value);
			using(Aes aes=NewAes())
			{
				// 16 bytes is the AES IV length that Encrypt put in front.
				byte[] iv=new byte[16];
				Array.Copy(data,iv,16);
				aes.IV=iv;
				return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data,16,data.Length-16));
			}
		}

		private static Aes NewAes()
		{
			Aes aes=Aes.Create();
			// SHA-256 always yields 32 bytes, so a CryptoKey of any length becomes an AES-256 key.
			using(SHA256 sha=SHA256.Create())
				aes.Key=sha.ComputeHash(Encoding.UTF8.GetBytes(CryptoKey ?? ""));
			return aes;
		}
	}

	/// <summary>
	/// Ein Abschnitt der Konfigurationsdatei; XmlRoot ist der Pfad seines Knotens.
	/// </summary>
	public class AppSettingsSection
	{
		public string XmlRoot;

		public AppSettingsSection(string XmlRoot)
		{
			this.XmlRoot=XmlRoot;
		}

		/// <summary>
		/// Wert zum Schlüssel, null wenn er fehlt; das Setzen schreibt die Datei sofort.
		/// </summary>
		public string this[string Key]
		{
			get
			{
				XmlDocument doc=Load();
				XmlElement section=Section(doc,false);
				XmlElement entry=section==null ? null : Entry(section,Key);
				// A missing file, section or key yields null and creates nothing.
				return entry==null ? null : ConfigurationSettings.Decrypt(entry.GetAttribute("value"));
			}
			set
			{
				XmlDocument doc=Load();
				// Writing creates any missing elements along XmlRoot.
				XmlElement section=Section(doc,true);
				XmlElement entry=Entry(section,Key);
				if(entry==null)
				{
					entry=(XmlElement)section.AppendChild(doc.CreateElement("add"));
					entry.SetAttribute("key",Key);
				}
				entry.SetAttribute("value",ConfigurationSettings.Encrypt(value ?? ""));
				doc.Save(ConfigurationSettings.FilePath);
			}
		}

		private static XmlDocument Load()
		{
			XmlDocument doc=new XmlDocument();
			if(File.Exists(ConfigurationSettings.FilePath))
				doc.Load(ConfigurationSettings.FilePath);
			return doc;
		}

		private XmlElement Section(XmlDocument doc, bool Create)
		{
			XmlNode node=doc;
			// For "configuration/appSettings" this walks document → configuration → appSettings,
			// one child per segment.
			foreach(string part in XmlRoot.Split('/'))
			{
				string name=XmlConvert.EncodeLocalName(part);
				XmlNode child=node.SelectSingleNode(name);
				if(child==null)
				{
					if(!Create)
						return null;
					child=node.AppendChild(doc.CreateElement(name));
				}
				node=child;
			}
			return (XmlElement)node;
		}

		private static XmlElement Entry(XmlElement Section, string Key)
		{
			// Keys match case-sensitively, and only the first entry with a key counts.
			foreach(XmlElement entry in Section.SelectNodes("add"))
				if(entry.GetAttribute("key")==Key)
					return entry;
			return null;
		}
	}
}

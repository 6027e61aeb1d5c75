using System;
using System.Text.RegularExpressions;

namespace DAL.Common
{
	/// <summary>
	/// Prüfung von Umsatzsteuer-Identifikationsnummern: österreichische (ATU + 8 Ziffern) mit
	/// Prüfziffer, andere nach dem Aufbau Länderkennzeichen + 2 bis 12 Zeichen.
	/// </summary>
	public class UID
	{
		private static readonly Regex Aufbau=new Regex(@"^[A-Z]{2}[0-9A-Z+*]{2,12}$");
		private static readonly Regex Österreich=new Regex(@"^ATU([0-9]{8})$");

		public static bool Check(string Nummer)
		{
			string uid=Nummer.Replace(" ","").ToUpper();
			if(!Aufbau.IsMatch(uid))
				return false;
			if(!uid.StartsWith("AT"))
				return true;
			Match m=Österreich.Match(uid);
			if(!m.Success)
				return false;
			string z=m.Groups[1].Value;
			int summe=0;
			for(int i=0;i<7;i++)
			{
				int c=z[i]-'0';
				if(i%2==1)
					c=c*2/10+c*2%10;
				summe+=c;
			}
			return (10-(summe+4)%10)%10==z[7]-'0';
		}
	}
}

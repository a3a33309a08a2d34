/*
 * Checks online whether this copy may still run. CheckxApp returns true when offline. Otherwise it
 * posts the computer name, user name, version and limit date through Upit, reads the reply with
 * Odgovor and compares the returned date with now. User holds the static values that are sent.
 */
using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Forms;
using System.Text;

namespace Altetro
{
    public class Web
    {
        public static bool CheckxApp()
        {
		   if (!IsOnline()) return true;
		   string URL = a.c.뢐();
		   // Records the entry assembly's version in User.Verzija so that it is included in the
		   // posted text.
		   User.Verzija = Assembly.GetEntryAssembly().GetName().Version.ToString();
		   StringBuilder sText = new StringBuilder(a.c.롷());
		   sText.Append(SystemInformation.ComputerName + a.c.롳());
		   sText.Append(User.Naziv + a.c.롳());
		   sText.Append(User.Verzija + a.c.롳());
		   sText.Append(User.LimitDate);
		   Encoding utf16Coding = Encoding.GetEncoding(a.c.뢷());
		   Encoding utf8Coding = Encoding.UTF8;
		   byte[] utf8Bytes = utf8Coding.GetBytes(sText.ToString());
		   // The text is converted to the encoding named by a.c.뢷() and back to a string. Upit
		   // then encodes sPost as UTF-8 again for sending.
		   byte[] unicodeBytes = Encoding.Convert(utf8Coding, utf16Coding, utf8Bytes);
		   string sPost = utf16Coding.GetString(unicodeBytes);
		   string dLimit = a.c.룒();
		   // Any network or read failure is swallowed. dLimit then keeps its initial value, which
		   // the comparison below parses.
		   try
            {
		     dLimit = Odgovor(Upit(URL + a.c.뢺(), sPost)).Trim();
		    }
		   catch
            {
            }
		   return (DateTime.Now <= Convert.ToDateTime(dLimit));
		}
		
		public static bool IsOnline()
        {
           try
            {
                Ping p = new Ping();
                PingReply reply = p.Send(a.c.뢧());
                // An ICMP error reply also counts as online. Any exception while pinging counts as
                // offline.
                if (reply.Status == IPStatus.Success || reply.Status == IPStatus.IcmpError) return true;
                return false;
            }
           catch
            {
                return false;
            }
        }
		
        /// <summary>
        /// Writes the UTF-8 bytes as the request body and returns the request. Calling Odgovor on
        /// it afterwards fetches the reply.
        /// </summary>
        public static WebRequest Upit(string URL, string textUpit)
        {
           byte[] bites = Encoding.UTF8.GetBytes(textUpit);
           WebRequest request = WebRequest.Create(URL);
           request.Method = a.c.룄();
           request.ContentType = a.c.뢫();
           request.ContentLength = bites.Length;
           Stream requestStream = request.GetRequestStream();
           requestStream.Write(bites, 0, bites.Length);
           requestStream.Close();
           return request;
        }

        /// <summary>
        /// Reads the whole response body as text, then closes the reader, the stream and the
        /// response.
        /// </summary>
        public static string Odgovor(WebRequest request)
        {
           WebResponse response = request.GetResponse();
           Stream responseStream = response.GetResponseStream();
           StreamReader sr = new StreamReader(responseStream);
           string responseText = sr.ReadToEnd();
           sr.Close();
           responseStream.Close();
           response.Close();
           return responseText;
        }
    }

	public class User
	{
		public User(){}
		public static string Server = a.c.뢩();
		public static string DataBase = a.c.뢿();		// BazaPodataka
		public static string WebHelp = a.c.롽();
		public static string Naziv = a.c.롼();
		public static string Verzija = a.c.룒();
		public static string LimitDate = a.c.뢟();
	}
}

/*
 * Looks up the mail exchange hosts of a domain through the Windows DnsQuery_W function in dnsapi.
 * GetMXRecords sends an MX query that bypasses the resolver cache. It walks the returned linked
 * list by marshalling each node into MXRecord and following pNext, collects the exchange host
 * names, and then frees the whole list with DnsRecordListFree. Only Windows NT platforms are
 * accepted.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Collections;

namespace DORRERIA.DnsUtils
{
	/// <summary>
	/// This class allows you to lookup MX (Mail Exchange) entries for a domain.
	/// </summary>
	public class DnsMx
	{
		/// <summary>
		/// Sequential layout matches the unmanaged record header followed by its MX data. Field
		/// order and sizes must stay as they are, or PtrToStructure reads the wrong offsets.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
			private struct MXRecord 
		{ 
			public IntPtr pNext;
			public string pName;
			public short wType;
			public short wDataLength;
			public int flags;
			public int dwTtl;
			public int dwReserved;
			public IntPtr pNameExchange;
			public short wPreference;
			public short Pad;
		}

		private enum QueryTypes 
		{       
			/// <summary>
			/// 15 is the MX record type code defined by the DNS standard.
			/// </summary>
			DNS_TYPE_MX	= 15, 
		}


		private enum QueryOptions
		{
			DNS_QUERY_ACCEPT_TRUNCATED_RESPONSE	= 1,
			DNS_QUERY_BYPASS_CACHE				= 8,
			DNS_QUERY_DONT_RESET_TTL_VALUES		= 0x100000,
			DNS_QUERY_NO_HOSTS_FILE				= 0x40,
			DNS_QUERY_NO_LOCAL_NAME				= 0x20,
			DNS_QUERY_NO_NETBT					= 0x80,
			DNS_QUERY_NO_RECURSION				= 4,
			DNS_QUERY_NO_WIRE_QUERY				= 0x10,
			DNS_QUERY_RESERVED					= -1 << 24,
			DNS_QUERY_RETURN_MESSAGE			= 0x200,
			DNS_QUERY_STANDARD					= 0x0,
			DNS_QUERY_TREAT_AS_FQDN				= 0x1000,
			DNS_QUERY_USE_TCP_ONLY				= 2,
			DNS_QUERY_WIRE_ONLY					= 0x100
		}

		[DllImport("dnsapi", EntryPoint="DnsQuery_W", ExactSpelling=true, CharSet=CharSet.Unicode, SetLastError=true)]
		private static extern int DnsQuery( [MarshalAs (UnmanagedType.VBByRefStr)]ref string pszName, QueryTypes wType,
			QueryOptions options, int aipServers, ref IntPtr ppQueryResults,int pReserved);

		[DllImport("dnsapi", CharSet=CharSet.Auto, SetLastError=true)]
		private static extern void DnsRecordListFree(IntPtr pRecordList, int FreeType);

		/// <summary>
		/// Do not instantiate
		/// </summary>
		public DnsMx()
		{
		}

		/// <summary>
		/// Retrieve the MX record for a mail domain
		/// </summary>
		/// <param name="domain">The domain name to retrieve</param>
		/// <returns>An array of strings representing the MX records</returns>
		public static string[] GetMXRecords(string domain)
		{

			IntPtr ptrRecord =IntPtr.Zero;
			IntPtr recordLast=IntPtr.Zero;

			// Throws NotSupportedException on platforms outside the NT family.
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
			{
				throw new System.NotSupportedException();
			}
			ArrayList records = new ArrayList();
			int er = DnsQuery( ref domain, QueryTypes.DNS_TYPE_MX, 
				QueryOptions.DNS_QUERY_BYPASS_CACHE, 0, ref ptrRecord, 0);
			// A nonzero status from DnsQuery is raised as a Win32Exception carrying that code.
			if (er != 0)
			{
				throw new Win32Exception(er);
			}
			recordLast = ptrRecord;
			while (!recordLast.Equals(IntPtr.Zero))
			{
				MXRecord record = (MXRecord)Marshal.PtrToStructure(recordLast,typeof(MXRecord));
				// The answer can include records of other types, so only MX entries are kept.
				// Preference is not read, so hosts appear in the order returned rather than sorted
				// by priority.
				if (record.wType == (int)QueryTypes.DNS_TYPE_MX)
				{
					string result = Marshal.PtrToStringAuto(record.pNameExchange);
					records.Add(result);					
				}
				recordLast = record.pNext;
			}
			// Freeing happens only after every host name has been copied into a managed string, so
			// the returned strings stay valid.
			DnsRecordListFree(ptrRecord,1);
			// A domain whose answer holds no MX records yields an empty array.
			return (string[])records.ToArray(typeof(string));
		}
	}
}

/*
 * Looks up reply values: GetAtrribute returns the text between the first opening tag and the first
 * closing tag of a name in an XML string, and GetValue returns a NameValueCollection entry, which
 * is null for a missing key.
 */
using System;
using System.Collections.Specialized;

namespace FT.PG.SendRequest
{
	
	public class StructGen
	{
	
		public StructGen()
		{
		}

		public string GetAtrribute(string strpXMLString,string strpNodeString)
		{
			int iStart;
			int iEnd;
			string strNode=strpNodeString;
			string strNodeEnd=strpNodeString;

			if(!strNode.StartsWith("<"))
			{
				strNode="<"+strNode;
			}

			if(!strNode.EndsWith(">"))
			{
				strNode=strNode+">";
			}

			if(!strNodeEnd.StartsWith("</"))
			{
				strNodeEnd="</"+strNodeEnd.TrimStart('<');
			}

			if(!strNodeEnd.EndsWith(">"))
			{
				strNodeEnd=strNodeEnd+">";
			}

			// Both tag forms are normalised, so "REFNO" or "<REFNO>" gives <REFNO> and </REFNO>,
			// and "<REFNO>7</REFNO>" yields "7".
			iStart=strpXMLString.IndexOf(strNode)+strNode.Length;

			iEnd=strpXMLString.IndexOf(strNodeEnd);
			
			return strpXMLString.Substring(iStart,iEnd-iStart);

		}
		public string GetValue(NameValueCollection pcolQueryString,string strpName)
		{
			return pcolQueryString[strpName];
		}
	}
}

namespace Autodesk.InventorBuilder
{
	/// <summary>
	/// Internal, so these constants can be seen only inside their own assembly.
	/// </summary>
	internal static class VersionInfo
	{
		// Copyright
		public const string CopyRightFrom1996 = "Copyright © 1996–2016 Autodesk, Inc.";
		public const string CopyRightFrom1997 = "Copyright © 1997–2016 Autodesk, Inc.";
		public const string CopyRightFrom1998 = "Copyright © 1998–2016 Autodesk, Inc.";
		public const string CopyRightFrom1999 = "Copyright © 1999–2016 Autodesk, Inc.";
		public const string CopyRightFrom2000 = "Copyright © 2000–2016 Autodesk, Inc.";
		public const string CopyRightFrom2001 = "Copyright © 2001–2016 Autodesk, Inc.";
		public const string CopyRightFrom2002 = "Copyright © 2002–2016 Autodesk, Inc.";
		public const string CopyRightFrom2003 = "Copyright © 2003–2016 Autodesk, Inc.";
		public const string CopyRightFrom2004 = "Copyright © 2004–2016 Autodesk, Inc.";
		public const string CopyRightFrom2005 = "Copyright © 2005–2016 Autodesk, Inc.";
		public const string CopyRightFrom2006 = "Copyright © 2006–2016 Autodesk, Inc.";
		public const string CopyRightFrom2007 = "Copyright © 2007–2016 Autodesk, Inc.";
		public const string CopyRightFrom2008 = "Copyright © 2008–2016 Autodesk, Inc.";
		public const string CopyRightFrom2009 = "Copyright © 2009–2016 Autodesk, Inc.";
		public const string CopyRightFrom2010 = "Copyright © 2010–2016 Autodesk, Inc.";
		public const string CopyRightFrom2011 = "Copyright © 2011–2016 Autodesk, Inc.";
		public const string CopyRightFrom2012 = "Copyright © 2012-2016 Autodesk, Inc.";
		public const string CopyRightFrom2013 = "Copyright © 2013-2016 Autodesk, Inc.";
		public const string CopyRightFrom2014 = "Copyright © 2014-2016 Autodesk, Inc.";
		public const string CopyRightFrom2015 = "Copyright © 2015-2016 Autodesk, Inc.";
		public const string CopyRightFrom2016 = "Copyright © 2016 Autodesk, Inc.";

		/// <summary>
		/// Const values are copied into each assembly that uses them when it is compiled, so a
		/// change here takes effect only after rebuilding the code that uses it.
		/// </summary>
		public const string AssemblyVersion = "21.10.19900.0000";
	}
}

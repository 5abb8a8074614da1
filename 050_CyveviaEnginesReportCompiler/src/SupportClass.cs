using System;
using System.IO;
using System.Drawing;
using System.Collections;

/// <summary>
/// Static helpers that supply behaviour the surrounding code expects but the base library does not
/// offer in one call.
/// </summary>
public class SupportClass
{
	/*******************************/
	public static void WriteStackTrace(Exception throwable, TextWriter stream)
	{
		// Writes only the stack trace text, not the exception type or message, then flushes so the
		// text is visible at once.
		stream.Write(throwable.StackTrace);
		stream.Flush();
	}
	/*******************************/
	public static System.IO.FileStream GetFileStream(string FileName, bool Append)
	{
		System.IO.FileStream fileStream;
		// Append opens an existing file at its end or creates it; otherwise Create truncates any
		// existing file to zero length.
		if(Append == true)
			fileStream = new System.IO.FileStream(FileName, System.IO.FileMode.Append);
		else
			fileStream = new System.IO.FileStream(FileName, System.IO.FileMode.Create);

		return fileStream;
	}
	/*******************************/
	public static int ReadInput(System.IO.Stream sourceStream, sbyte[] target, int start, int count)
	{
		// Returns 0 bytes if not enough space in target
		if (target.Length == 0)
			return 0;

		// The scratch buffer matches the target length so that start and count index the same
		// positions in both arrays.
		byte[] receiver = new byte[target.Length];
		// Read may return fewer than count bytes; only the bytes actually read are copied below.
		int bytesRead = sourceStream.Read(receiver, start, count);

		// Returns -1 if EOF
		if(bytesRead == 0)
			return -1;

		// Copies only positions start to start + bytesRead - 1, leaving the rest of target
		// untouched.
		for (int i = start; i < start + bytesRead; i++)
			target[i] = (sbyte)receiver[i];

		return bytesRead;
	}
	/*******************************/
	public static int ReadInput(TextReader sourceTextReader, sbyte[] target, int start, int count)
	{
		// Returns 0 bytes if not enough space in target
		if (target.Length == 0) return 0;

		// Each char is narrowed to sbyte below, so characters above 127 lose their high bits.
		char[] charArray = new char[target.Length];
		int bytesRead    = sourceTextReader.Read(charArray, start, count);

		// Returns -1 if EOF
		if (bytesRead == 0) 
			return -1;

		for(int index=start; index<start+bytesRead; index++)
			target[index] = (sbyte)charArray[index];

		return bytesRead;
	}
	/*******************************/
		
	public static double GetAscent(Font font) {
		
		System.Drawing.FontFamily family = font.FontFamily;
		double ascent = family.GetCellAscent(font.Style);
		// Scales the design-unit ascent to the font size; for example, ascent 1854 with em height
		// 2048 at 12 units gives about 10.86.
		return font.Size * ascent / family.GetEmHeight(font.Style);
	}
	
	public static double GetDescent(Font font) {
		
		System.Drawing.FontFamily family = font.FontFamily;
		double descent = family.GetCellDescent(font.Style);
		return font.Size * descent / family.GetEmHeight(font.Style);
	}
	
	public static double GetLineSpacing(Font font) {
		
		System.Drawing.FontFamily family = font.FontFamily;
		double spacing = family.GetLineSpacing(font.Style);
		return font.Size * spacing / family.GetEmHeight(font.Style);
	}
	
	/*******************************/
	// Unsigned right shift helpers
	
	public static int URShift(int number, int bits) 
	{ 
		// Non-negative numbers shift the same as a signed shift, so no correction is needed.
		if (number >= 0)
			return number >> bits; 
		else 
			return(number >> bits) + (2 << ~bits); 
	}
	public static int URShift(int number, long bits)     
	{ 
		// The count is narrowed to int; the shift operator then uses only its low five bits.
		return URShift(number, (int)bits); 
	}
	public static long URShift(long number, int bits) 
	{ 
		if (number >= 0)
			return number >> bits; 
		else 
			return(number >> bits) + (2L << ~bits); 
	}
	public static long URShift(long number, long bits)     
	{
		return URShift(number, (int)bits);
	}
    //--------------------------------------------------------------------------------
    /// <summary>
    /// This class is used to group some manipulations of files that are not supported
    /// by C#, each manipualtion usually consists into two or more lines of code.
    /// </summary>
    //--------------------------------------------------------------------------------
    public class FileSupport
    {
        /// <summary>
        /// Creates a new empty file if it does not exist yet.
        /// </summary>
        /// <param name="path">The file to create</param>
        /// <returns>True if the file was created, false if it already existed.</returns>
        public static bool CreateNewFile(System.IO.FileInfo path)
        {
            if (path.Exists)
                return false;
            else
            {
                // Create returns an open stream, and it must be closed so the new file is not left
                // locked.
                System.IO.FileStream f_ptr = path.Create();
                f_ptr.Close();
                return true;
            }
        }

        /// <summary>
        /// Converts a path name into a file URI
        /// </summary>
        /// <param name="path">The path name to be converted</param>
        /// <returns>The new URI, created from the given path</returns>
        public static Uri ToUri(System.IO.FileInfo path)
        {
            UriBuilder uri = new UriBuilder();
            uri.Path = path.FullName;
            uri.Host = "";
            uri.Scheme = Uri.UriSchemeFile;
            return uri.Uri;
        }

        /// <summary>
        /// Determines if the file is a hidden file.
        /// </summary>
        /// <param name="file">The file to determine if it function checks.</param>
        /// <returns>Returns true if the file is hidden.</returns>
        public static bool IsHidden(System.IO.FileInfo file)
        {
            // Checks only the Hidden attribute bit; reading Attributes on a missing file returns
            // -1 with every bit set, so it would report true.
            return ((file.Attributes & System.IO.FileAttributes.Hidden) > 0);
        }

        /// <summary>
        /// Flags the indicated file as ReadOnly.
        /// </summary>
        /// <param name="file">The file to set as read-only.</param>
        /// <returns>Returns true if the operation was correctly completed.</returns>
        public static bool SetReadOnly(System.IO.FileInfo file)
        {
            try
            {
                // Adds ReadOnly while keeping all other attribute bits; any failure is reported as
                // false rather than thrown.
                file.Attributes = file.Attributes | System.IO.FileAttributes.ReadOnly;
                return true;
            }
            catch (System.Exception ex)
            {
                string exMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        ///  Returns the unix-like list of files of a directory.          
        /// </summary>
        /// <param name="path">The directory to ckeck</param>
        /// <returns>A unix-list of files contained in this directory</returns>
        public static System.IO.FileInfo[] GetFiles(System.IO.FileInfo path)
        {
            // Returns null, not an empty array, when the path is not a directory.
            if ((path.Attributes & FileAttributes.Directory) > 0)
            {
                // Lists both files and subdirectories, each wrapped as a FileInfo.
                string[] fullpathList = System.IO.Directory.GetFileSystemEntries(path.FullName);
                System.IO.FileInfo[] fileList = new System.IO.FileInfo[fullpathList.Length];
                for (int i = 0; i < fileList.Length; i++)
                    fileList[i] = new System.IO.FileInfo(fullpathList[i]);
                return fileList;
            }
            else
                return null;
        }

        /// <summary>
        /// Compares the file object with the path.
        /// </summary>
        /// <param name="path">The path to be compared with a file.</param>
        /// <param name="file">The file to be compared with a path object.</param>
        /// <returns>The result of comparing both full names</returns> 
        public static int CompareTo(System.IO.FileInfo path, Object file)
        {
            if (file is System.IO.FileInfo)
            {
                System.IO.FileInfo f2 = (System.IO.FileInfo)file;
                // Uses culture-sensitive string comparison of the full paths.
                return path.FullName.CompareTo(f2.FullName);
            }
            else
                throw new System.InvalidCastException();
        }

        /// <summary>
        /// Sets the time the file was last modified.
        /// </summary>
        /// <param name="file">The file to set the modified time into</param>
        /// <param name="date">The new date to the file.</param>
        /// <returns>True if the operation was done or false if not.</returns>
        public static bool SetLastModified(System.IO.FileInfo file, long date)
        {
            // Takes a count of milliseconds since the epoch; this base is the epoch in UTC.
            long millisecondsDiff = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks;
            try
            {
                // Milliseconds times 10000 gives ticks, since one tick is 100 nanoseconds; for
                // example, 1000 ms gives 10,000,000 ticks.
                file.LastWriteTimeUtc = new DateTime(date * 10000 + millisecondsDiff, DateTimeKind.Utc);
                return true;
            }
            catch (System.Exception ex)
            {
                string exMessage = ex.Message;
                return false;
            }
        }
    }
    //--------------------------------------------------------------------------------
    /// <summary>
    /// Set of methods related to the System.Collection.Stack class
    /// </summary>
    //--------------------------------------------------------------------------------
    public class StackSupport
    {
        /// <summary>
        /// Removes the object at the top of the Stack and returns it.
        /// This method is added because in .NET the Remove/ReMoveAt method
        /// not returns a value
        /// </summary>
        /// <param name="stack">The stack</param>
        /// <returns>An object in the Top of the Stack</returns>
        public static System.Object Pop(System.Collections.ArrayList stack) 
        {
            // Treats the end of the list as the top of the stack; an empty list throws
            // ArgumentOutOfRangeException.
            System.Object removed = stack[stack.Count-1];
            stack.RemoveAt(stack.Count-1);
            return removed;
        }
    }
}

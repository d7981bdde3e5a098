/*
 * Holds a text file as a list of lines. LoadFile reads each line with the system default code page
 * and appends it to the list. SaveFileAs writes the list back, in the same code page, to any path
 * given.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GSFileLibrary.FileClasses
{
	//=====================================================================================
	public partial class FileContent
	{
		private FileInfo				fileInfo;

		private TextReader				textReader;
		
		//=========================================================================================
		public FileContent()
		{
			// Starts empty; LoadFile only appends, so loading twice keeps the first file's lines
			// ahead of the second's.
			lineData = new List<string>();
		}

		//=========================================================================================
		public void LoadFile( string fileName )
		{
			string						readLine;

			fileInfo = new FileInfo( fileName );
			this.fileName = fileName;

			textReader = TextReader.Synchronized( new StreamReader( fileName, Encoding.Default ) );

			// ReadLine strips the line terminator, so the lines are held without "\r" or "\n".
			while( (readLine = textReader.ReadLine() ) != null ) 
			{
				lineData.Add( readLine );
			}

			// Closed once read, so the file is not left open.
			textReader.Close();
		}

		//=========================================================================================
		public void SaveFileAs( string fileName )
		{
			TextWriter				currentTextWriter;
			StringBuilder			tempStringBuilder = new StringBuilder();
		
			// Written with the system default code page that LoadFile reads with.
			currentTextWriter = TextWriter.Synchronized( new StreamWriter( fileName, false, Encoding.Default ) );
		
			// Every line, the last included, is followed by a newline, so lines "a" and "b" save
			// as "a", newline, "b", newline.
			for( int count = 0 ; count < lineData.Count ; count++ )
			{
				tempStringBuilder.Append( lineData[ count ] );
				tempStringBuilder.Append( Environment.NewLine );
			}

			currentTextWriter.Write( tempStringBuilder );
			currentTextWriter.Close();
		}
	}
}

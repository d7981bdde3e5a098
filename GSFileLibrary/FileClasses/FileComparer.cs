/*
 * Compares two text files line by line and produces one FileCompareLine per index, up to the
 * longer file's length. Compare loads both files as FileContent line lists. It clears
 * FileCompareLines before filling it, so each call replaces the previous result. The flag and the
 * text recorded depend on whether the line matches at its own index, matches elsewhere in the
 * second file, or exists in only one file.
 */
using System;
using System.Windows;
using System.Collections.Generic;


namespace GSFileLibrary.FileClasses
{
	//=================================================================================================
	public class FileComparer
	{
		private FileContent					firstFileContent;
		private FileContent					secondFileContent;
		private List<FileCompareLine>		fileCompareLines;

		//=========================================================================================
		public FileComparer()
		{
			// Compare clears and refills whatever list this property holds, so a list assigned
			// through the setter is reused rather than replaced.
			FileCompareLines = new List<FileCompareLine>();
		}

		//=========================================================================================
		public void Compare( string firstFileName, string secondFileName )
		{
			FileCompareLines.Clear();
			firstFileContent = new FileContent( firstFileName );
			secondFileContent = new FileContent( secondFileName );

			// The loop runs to the longer line count: files of 5 and 8 lines give indices 0 to 7,
			// and indices 5 to 7 fall to the last branch.
			int maxLineCount = firstFileContent.LineData.Count;
			if( maxLineCount < secondFileContent.LineData.Count ) maxLineCount = secondFileContent.LineData.Count;

			for( int count = 0 ; count < maxLineCount ; count++ )
			{
				int					lineNumber = count + 1;
				FileCompareLine		compareLine = null;

				if( count < firstFileContent.LineData.Count && count < secondFileContent.LineData.Count )
				{
					// Both this test and SearchLine ignore case.
					if( firstFileContent.LineData[ count ].ToLower() == secondFileContent.LineData[ count ].ToLower() )
					{
						compareLine = new FileCompareLine( true, firstFileContent.FileName, firstFileContent.LineData[ count ], lineNumber, lineNumber );
					}
					else
					{
						int foundLine = secondFileContent.SearchLine( firstFileContent.LineData[ count ] );
						// SearchLine returns 0 when the line is not found.
						if( foundLine == 0 )
						{
							// The entry takes the second file's text at this index and 0 as the
							// found position.
							compareLine = new FileCompareLine( false, secondFileContent.FileName, secondFileContent.LineData[ count ], lineNumber, foundLine );
						}
						else
						{
							// The line exists elsewhere in the second file; foundLine and
							// lineNumber are both one-based.
							compareLine = new FileCompareLine( true, firstFileContent.FileName, firstFileContent.LineData[ count ], lineNumber, foundLine );
						}
					}
				}
				else if( count < firstFileContent.LineData.Count )
				{
					// Only the first file reaches this index; its line is recorded with true and 0
					// as the found position.
					compareLine = new FileCompareLine( true, firstFileContent.FileName, firstFileContent.LineData[ count ], lineNumber, 0 );
				}
				else
				{
					// Only the second file reaches this index; its extra line is recorded with
					// false and 0.
					compareLine = new FileCompareLine( false, secondFileContent.FileName, secondFileContent.LineData[ count ], lineNumber, 0 );
				}

				FileCompareLines.Add( compareLine );
			}
		}

		//=========================================================================================
		public List<FileCompareLine> FileCompareLines
		{
			get
			{
				return( fileCompareLines );
			}
			set
			{
				fileCompareLines = value;
			}
		}
	}
}

using System;
using System.Linq;
using GSFileLibrary;

namespace GSSimpleSample {
    class Program {
        static void Main ( string[] args ) {

            // create new GS file instance ...
            GSFile gsFile = new GSFile( "D:\\Entwicklung\\GSTest\\data.gs" );

            // open gsFile
            gsFile.Open();

            // foreach content file ...
            foreach ( GSContentFile file in gsFile.ContentFileList ) {

                string content;

                // extract content file ...
                if ( file.FileName.Contains( "capture.script" ) ) {
                    // Reached for every file whose name merely contains capture.script as a
                    // substring, so several files may be extracted in one run.
                    content = file.Extract();
                }
            }

            // save as new gs file ...
            gsFile.Save( "D:\\Entwicklung\\GSTest\\data_new.gs" );

            // close gs file ...
            gsFile.Close();
        }
    }
}

/*
 * Template function WriteFile. The constructor fills in the name, help text and examples shown to
 * users. evaluate writes the second parameter to the path given in the first through
 * LocalFile.string_to_file. As with the other functions, evaluate returns false only when
 * init_evaluate fails; every other failure sets execution_failed and a reason and still returns
 * true.
 */
using System;

using System.Data;


class Operator_WriteFile : Operator
{

    public Operator_WriteFile()
    {
        init();

        name = "WriteFile";
        category = "File Input/Ouput";
        syntax = "WriteFile(s1;s2[;b[;n]])";
        shortdescription = "Writes string s2 to the file with path s1. Set optional parameter b to 'true', if you want existing files to be overwritten. Optional parameter n specifies the encoding scheme.";
        longdescription = "Valid values for n are:\n\n-1: System Default Encoding\n0 : ISO/Windows 28591 Encoding\n1 : UTF8\n2 : UTF16 (Unicode)\n3 : UTF32";
        important_notes = "\nWARNING: USE THIS COMMAND WITH CARE.\n\nIf you specify the path of an existing file and set b to 'true', the FILE WILL BE OVERWRITTEN.";
        longname = name + " Operator";

        example = new Operator_Example();
        example.comment = "Writes 'Hello' to the file with path 'c:\\test_89453487589357943.txt'. This command fails, if the file already exists.";
        example.command = "Evaluate(WriteFile(c:\\test_89453487589357943.txt;Hello))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Reads the content of file with path 'c:\\test_89453487589357943.txt'.";
        example.command = "Evaluate(ReadFile(c:\\test_89453487589357943.txt))";
        examples.Add(example);
    }



    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Two to four parameters are accepted: path, text, an optional overwrite flag and an
        // optional encoding number, which is passed on unchanged.
        if ((parameters.Count == 2 || parameters.Count == 3 || parameters.Count == 4))
        {
            // Once sending is suppressed or an earlier step has failed, nothing is written and the
            // result is left as it is.
            if (donotsend || execution_failed)
                return true;

            try
            {
                int encoding_int = -1;
                bool overwrite_mode = false;

                // Only the exact lowercase string true enables overwriting; anything else keeps
                // the default of refusing existing files.
                if (parameters.Count >= 3 && parameters[2] == "true")
                   overwrite_mode = true;

                // A non-numeric encoding parameter throws and is reported as a failure.
                if (parameters.Count == 4)
                    encoding_int = Convert.ToInt32(parameters[3]);

                // When the file exists and overwriting is off, control falls through to the
                // failure branch below.
                if (overwrite_mode || !System.IO.File.Exists(parameters[0]))
                {
                    LocalFile.string_to_file(parameters[1], parameters[0], encoding_int);
                    result = "";

                    return true;
                }
            }
            catch
            {

            }

        }

        execution_failed = true;
        execution_failed_reason = this.longname + " failed.";

        return true;
    }

}

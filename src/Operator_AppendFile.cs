/*
 * Provides the AppendFile script function, which adds text to the end of a file through
 * LocalFile.string_to_file_append and returns nothing.
 */
using System;
using System.Data;

class Operator_AppendFile : Operator
{
    public Operator_AppendFile()
    {
        init();

        name = "AppendFile";
        category = "File Input/Ouput";
        syntax = "AppendFile(s1;s2[;n])";
        shortdescription = "Appends string s2 to the file with path s1. The file is created, if it does not exist. Optional parameter n specifies the encoding scheme.";
        longdescription = "Valid values for n are:\n\n-1: System Default Encoding\n0 : ISO/Windows 28591 Encoding\n1 : UTF8\n2 : UTF16 (Unicode)\n3 : UTF32";
        longname = name + " Function";

        example = new Operator_Example();
        example.comment = "Appends ' World' to the file with path 'c:\\test_89453487589357943.txt'.";
        example.command = "Evaluate(AppendFile(c:\\test_89453487589357943.txt;<<< World>>>))";
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Only two or three parameters are accepted. Any other count skips the write and goes to
        // the failure block below.
        if (parameters.Count == 2 || parameters.Count == 3)
        {
            // When donotsend or an earlier failure is set, it returns true without writing the
            // file and leaves result unchanged.
            if (donotsend || execution_failed)
                return true;

            try
            {
                // -1 is the encoding used when n is omitted. Text that is not an integer makes
                // Convert.ToInt32 throw, which the catch turns into the generic failure.
                int encoding_int = -1;
                if (parameters.Count == 3)
                    encoding_int = Convert.ToInt32(parameters[2]);
                // The arguments go in reverse of the script syntax: the text s2 is passed first
                // and the path s1 second.
                LocalFile.string_to_file_append(parameters[1], parameters[0], encoding_int);
                result = "";
                return true;
            }
            catch
            {
            }
        }

        // Reached on a wrong parameter count or any exception. It still returns true, so callers
        // must check execution_failed.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}

/*
 * Provides the ReadFile script function, which returns a file's text through
 * LocalFile.file_to_string; a missing file makes the call fail.
 */
using System;
using System.Data;

class Operator_ReadFile : Operator
{
    public Operator_ReadFile()
    {
        init();

        name = "ReadFile";
        category = "File Input/Ouput";
        syntax = "ReadFile(s[;n])";
        shortdescription = "Reads the content of the file with path s. Optional parameter n specifies the encoding scheme.";
        longdescription = "Valid values for n are:\n\n-1: System Default Encoding\n0 : ISO/Windows 28591 Encoding\n1 : UTF8\n2 : UTF16 (Unicode)\n3 : UTF32";
        longname = name + " Function";

        example = new Operator_Example();
        example.comment = "Reads the content of file with path 'c:\\test_89453487589357943.txt'.";
        // The doubled backslash is a C# escape, so the script sees a single one.
        example.command = "Evaluate(ReadFile(c:\\test_89453487589357943.txt))";
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Takes the path, optionally followed by an encoding code. Other counts fail.
        if (parameters.Count == 1 || parameters.Count == 2)
        {
            if (donotsend || execution_failed)
                return true;

            try
            {
                // -1 is the code used when n is left out. Per the long description, it selects the
                // system default encoding.
                int encoding_int = -1;
                if (parameters.Count == 2)
                    encoding_int = Convert.ToInt32(parameters[1]);
                // content is filled through the ref argument. result is set only after the read
                // returns without throwing, so a failed read leaves result as it was.
                string content = "";
                LocalFile.file_to_string(parameters[0], ref content, encoding_int);
                result = content;
                return true;
            }
            catch
            {
            }
        }

        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}

/*
 * Provides the FileExists script function.
 */
using System;
using System.Data;

class Operator_FileExists : Operator
{
    public Operator_FileExists()
    {
        init();

        name = "FileExists";
        category = "File Input/Ouput";
        syntax = "FileExists(s)";
        shortdescription = "Returns 'true', if the file with path s exists. Returns 'false' otherwise.";
        longname = name + " Function";

        example = new Operator_Example();
        example.command = "Evaluate(FileExists(c:\\test_89453487589357943.txt))";
        examples.Add(example);
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        if (parameters.Count == 1)
        {
            if (donotsend || execution_failed)
                return true;

            try
            {
                // File.Exists returns false instead of throwing for an empty or malformed path, a
                // missing file or a file that cannot be accessed. All of these yield "false", and
                // the catch is rarely reached.
                if (System.IO.File.Exists(parameters[0]))
                    result = "true";
                else
                    result = "false";
                return true;
            }
            catch
            {
            }
        }

        // Reached mainly for a parameter count other than one.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}

/*
 * Implements the Execute expression operator: the constructor fills in its name, syntax, help text
 * and two usage examples, and evaluate starts an external program from the parsed parameters.
 * evaluate parses through init_evaluate, accepts one to five parameters, builds a ProcessStartInfo
 * from them in positional order, then waits for the process and kills it if a timeout runs out. A
 * wrong parameter count or any exception records a failure rather than returning false.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using SpottyDogSoftware.Controls;
using System.Diagnostics;
using System.Security;

internal class Operator_Execute : Operator
{
    public Operator_Execute()
    {
        init();

        name = "Execute";
        category = "Other";
        syntax = "Execute(s1[;s2[;n[;s3;s4]]])";
        shortdescription = "Executes the external program with full path s1. Optional parameter s2 specifies arguments. Optional parameter n specified the timeout in milliseconds. Optional parameter s3 specifies the user name and s4 the password under whose context the program is executed.";

        important_notes = "If process takes longer to execute than timeout n, the process will be killed.\nIf timeout n is set to 0, wait indefinitely.";

        longname = name + " Operator";

        example = new Operator_Example();
        example.comment = "Executes the system shell 'cmd.exe' without arguments, waits for 2 seconds and terminates the process.";
        example.command = "Evaluate(Execute(cmd.exe;;2000))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Executes the system shell 'cmd.exe' without arguments, run it as user 'SomeUser' with password 'SomePassword' and wait indefinitely for termination. Evaluation (most probably) fails, because user 'SomeUser' does not exist on your computer.";
        example.command = "Evaluate(Execute(cmd.exe;;0;SomeUser;SomePassword))";
        examples.Add(example);
    }

    public override Boolean evaluate(ref DataRow database_row, String op, ref String result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Parameters are positional (program, arguments, timeout in ms, user name, password), and
        // each higher count enables one more setting below.
        if (parameters.Count >= 1 && parameters.Count <= 5)
        {
            // Once a DoNotSend or an earlier failure is recorded, no process is started and result
            // is left untouched.
            if (donotsend || execution_failed)
                return true;

            try
            {
                int timeout_ms = 0;
                ProcessStartInfo si = new ProcessStartInfo();
                si.FileName = parameters[0];

                if (parameters.Count >= 2)
                    si.Arguments = parameters[1];

                // A non-numeric timeout throws and ends in the failure branch; only a positive
                // value takes the timed path, so 0 or a negative value waits without limit.
                if (parameters.Count >= 3)
                    timeout_ms = Convert.ToInt32(parameters[2]);

                if (parameters.Count >= 4)
                {
                    si.UserName = parameters[3];
                    // Process.Start can run a program under another user name only when
                    // UseShellExecute is false.
                    si.UseShellExecute = false;
                }

                if (parameters.Count >= 5)
                {
                    SecureString pwd = new SecureString();
                    foreach (char c in parameters[4])
                        pwd.AppendChar(c);
                    si.Password = pwd;
                }

                using (Process p = Process.Start(si))
                {
                    // For example, a timeout of 2000 waits up to two seconds, then kills the
                    // process if it has not exited.
                    if (timeout_ms > 0)
                    {
                        p.WaitForExit(timeout_ms);
                        if (!p.HasExited)
                            p.Kill();
                    }
                    else
                    {
                        p.WaitForExit();
                    }
                }

                // On success the operator produces empty text, so nothing is inserted where it was
                // called.
                result = "";
                return true;
            }
            catch
            {
            }

        }

        // Reached on a wrong parameter count or any caught exception; the failure is recorded but
        // true is still returned.
        execution_failed = true;
        execution_failed_reason = longname + " failed.";
        return true;
    }
}

/*
 * Template function Random. evaluate returns a whole number drawn from the inclusive range given
 * by its two parameters. All evaluations share one static Random instance, and rnd serialises
 * access to it with a static Mutex, because System.Random is not safe for concurrent calls. The
 * constructor only supplies the help text and examples.
 */
using System;

using System.Data;
using System.Threading;

class Operator_Random : Operator
{

    public Operator_Random()
    {
        init();

        name = "Random";
        category = "Maths";
        syntax = "Random(n1;n2)";
        shortdescription = "Returns a random number between number n1 and number n2 ([n1,n2]).";
        longdescription = "n1 and n2 must be numbers. You can restart this demo to generate other random values.";
        longname = "Random Function";

        example = new Operator_Example();
        example.comment = "Generate a random number between 1 and 100 and print its value.";
        example.command = "Evaluate(Random(1;100))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Generate a random number between 1 and 100 and print 'Text for product 1', if random number is greater than 50. Print 'Text for product 2' otherwise.";
        example.command = "Evaluate(If(GreaterThan(Random(1;100);50);Text for Product 1;Text for Product 2))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Random function can be used for AB testing your messages. This example returns two different links at random. You can measure the performance of each advertisement with "+Branding.Application_Name+"'s reporting functions.";
        example.command = "Evaluate(If(GreaterThan(Random(1;100);50);<a href=\"http://yourdomain/product1\">Text for Product 1</a>;<a href=\"http://yourdomain/product2\">Text for Product 2</a>))";
        examples.Add(example);

        example = new Operator_Example();
        example.comment = "Generate 100 random links.";
        example.command = "Evaluate(Concat(http://yourdomain/link;Random(1;100);.html))";
        examples.Add(example);
    }

    /// <summary>
    /// Created once per process, so all numbers within one run come from a single sequence.
    /// </summary>
    public static Random random = new Random();
    public static Mutex mutex = new Mutex();

    public static int rnd(int lower, int upper)
    {
        int retval = 0;

        // The wait and the release must happen on the same thread, since a Mutex belongs to the
        // thread that acquired it.
        mutex.WaitOne();
        try
        {
            retval = random.Next(lower, upper);
        }
        finally
        {
            mutex.ReleaseMutex();
        }

        return retval;
    }

    public override bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
    {
        if (!init_evaluate(ref database_row, op, ref datasource))
            return false;

        // Count > 0 is the only check here; a missing second parameter throws when it is read and
        // is caught below.
        if (parameters.Count > 0)
        {
            try
            {
                // When sending is suppressed or an earlier function failed, no number is drawn and
                // result is left unchanged.
                if (donotsend || execution_failed)
                    return true;

                // Next excludes its upper bound, so 1 is added: Random(1;100) calls Next(1, 101)
                // and yields 1 to 100. A parameter that is not a whole number throws and is
                // reported as a failure.
                result = rnd(Convert.ToInt32(parameters[0]), Convert.ToInt32(parameters[1]) + 1).ToString();

                return true;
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

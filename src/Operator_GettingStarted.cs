/*
 * Builds an introductory help entry for the scripting language rather than a callable function.
 * The constructor fills only descriptive text and a list of examples. Each example pairs a command
 * with assumptions that supply values for the database tokens it uses, so its output can be shown.
 */
using System;
using System.Windows.Forms;
using System.Data;

class Operator_GettingStarted : Operator
{
    public Operator_GettingStarted()
    {
        init();

        name = "Getting Started";
        category = "- Introduction -";
        // Set to "invisible" instead of a call signature, unlike the other operators, which give
        // one.
        syntax = "invisible";
        shortdescription =
            "DynamicText is a powerful way to personalize e-mail messages individually for each recipient. You can use all the data in your database to create e-mails with specific products, offers and messaging.";
        important_notes =
            "After reading this chapter, it is recommended to have a look at the 'Evaluate Function' and 'If Statement' (Category: General).";
        longdescription =
            "DynamicText can merge fields of information stored in your database and is a full featured script language.\n\nDynamicText can be placed everywhere in the e-mail message (HTML and plain text part), Subject- and To-line. Normal text and HTML code can be returned, which makes it possible to individually control both content and appearance for each e-mail message.\n\nTo merge database fields, please follow these steps:\n\n1.)   Locate the group box 'DynamicText' which is place on the right of the 'Create Email' window.\n2.)   Click on the database field, which you want to merge into your e-mail message.\n3.)   Left click again and hold the mouse botton. You can now drag this database field on your e-mail message.\n4.)   Position the mouse cursor in your e-mail message, where you want the field information to appear. Release mouse button.\n\nTo use DynamicText functions, place the keyword 'Evaluate()' in your e-mail message and insert code between brackets.";
        longname = "Getting Started";

        this.example = new Operator_Example();
        // Plain text with tokens and no Evaluate: the two field tokens are replaced directly,
        // giving "Hello John Doe,".
        this.example.command = "Hello [First_Name] [Last_Name],";
        this.example.comment =
            "This example assumes that your database has columns named 'First_Name' and 'Last_Name'. [First_Name] and [Last_Name] will be dynamically replaced with database contents, when your e-mail is sent. This text can be placed everywhere in the e-mail message (HTML and plain text part), Subject- and To-line.";
        // Each assumption maps one token to the sample value used for this example, and both are
        // added to the same example.
        this.assumption = new Operator_Assumption();
        this.assumption.token = "[First_Name]";
        this.assumption.value = "John";
        this.example.assumptions.Add(this.assumption);
        this.assumption = new Operator_Assumption();
        this.assumption.token = "[Last_Name]";
        this.assumption.value = "Doe";
        this.example.assumptions.Add(this.assumption);
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.comment =
            "DynamicText is a full featured script language, which is demonstrated in this example. If you want to execute a DynamicText function, the 'Evaluate' keyword has to be used. Capitalize converts the first character of string s to upper case and remaining characters to lower case.";
        // With [First_Name] assumed to be "JOHN", Capitalize gives "John".
        this.example.command = "Evaluate(Capitalize([First_Name]))";
        this.assumption = new Operator_Assumption();
        this.assumption.token = "[First_Name]";
        this.assumption.value = "JOHN";
        this.example.assumptions.Add(this.assumption);
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.comment =
            "You can dynamically alter the content of your e-mail message depending on conditions using the 'if Statement'. This example will write 'Dear Customer' to your e-mail message, if database field 'First_Name' is empty, 'Hello [First_Name]' otherwise.";
        // With "John" the condition is false, so the output is "Hello John".
        this.example.command = "Evaluate(If(IsEmpty([First_Name]);Dear Customer;Hello [First_Name]))";
        this.assumption = new Operator_Assumption();
        this.assumption.token = "[First_Name]";
        this.assumption.value = "John";
        this.example.assumptions.Add(this.assumption);
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.comment =
            "Same sample as above, but [First_Name] is now empty.";
        // Same command as the previous example, but with an empty value, so IsEmpty is true and
        // the output is "Dear Customer".
        this.example.command = "Evaluate(If(IsEmpty([First_Name]);Dear Customer;Hello [First_Name]))";
        this.assumption = new Operator_Assumption();
        this.assumption.token = "[First_Name]";
        this.assumption.value = "";
        this.example.assumptions.Add(this.assumption);
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.comment =
            "You can perform mathematical operatons like addition, subtraction, multiplication and division. This adds 1 to the database field '[Age]'.";
        // With [Age] assumed to be "30", the result is 31.
        this.example.command = "Evaluate(Add([Age];1))";
        this.assumption = new Operator_Assumption();
        this.assumption.token = "[Age]";
        this.assumption.value = "30";
        this.example.assumptions.Add(this.assumption);
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.comment =
            "Generates a random number between 1 and 100 and print 'Text for product 1', if random number is greater than 50. Print 'Text for product 2' otherwise.";
        // The output depends on a random draw, so no assumptions are given and the result changes
        // between runs.
        this.example.command = "Evaluate(If(GreaterThan(Random(1;100);50);Text for Product 1;Text for Product 2))";
        this.examples.Add(this.example);

        this.example = new Operator_Example();
        this.example.comment =
            "Random function can be used for AB testing your messages. This example returns two different links at random. You can measure the performance of each advertisement with "
            + Branding.Application_Name + "'s reporting functions.";
        // Each branch returns a complete HTML link, showing that a script can return markup as
        // well as plain text.
        this.example.command =
            "Evaluate(If(GreaterThan(Random(1;100);50);<a href=\"http://www.example.com/product1\">Text for Product 1</a>;<a href=\"http://www.example.com/product2\">Text for Product 2</a>))";
        this.examples.Add(this.example);
    }

    public override bool evaluate(ref DataRow database_row, string op,
        ref string result, ref DataSource datasource)
    {
        // Always returns false and never parses parameters, because this entry exists only for
        // documentation. The other operators return false only when init_evaluate fails.
        return false;
    }
}

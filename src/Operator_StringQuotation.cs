/*
 * Template-language help entry on string quotation. Its constructor fills in its descriptive
 * fields and usage examples; it does no work of its own.
 */
using System;
using System.Data;

/// <summary>
/// Documentation-only entry that explains the &lt;&lt;&lt; and &gt;&gt;&gt; quoting; its syntax is
/// "invisible" and its evaluate does no work.
/// </summary>
class Operator_StringQuotation : Operator
{
	public Operator_StringQuotation()
	{
		init();
		this.name             	 = "String Quotation";
		this.category			 = "- Introduction -";
		this.syntax            	 = "invisible";
		this.shortdescription	 = "DynamicText requires you to use string quotation, if certain characters in a string are used. Quotation begins with the sequence '<<<' and ends with the sequence '>>>'.";
		// Convert.ToChar(9) is a tab, used to indent the three numbered characters inside the note
		// text.
		this.important_notes     = "Always use string quotation, if any of the following 3 characters are used. Otherwise your code cannot be correctly evaluated.\n" + Convert.ToChar(9) + "1.)   ;\n" + Convert.ToChar(9) + "2.)   (\n" + Convert.ToChar(9) + "3.)   )";
		this.longname       	 = "String Quotation";

		this.example						= new Operator_Example();
		this.example.command		= "Evaluate(<<<;()>>>)";
		this.example.comment		= "Always return the static string ';()'.";
		this.examples.Add(this.example);
		
		this.example						 = new Operator_Example();
		this.example.command		= "Evaluate(<<<The character ( needs string quotation.>>>)";
		this.example.comment		= "This statement contains a correctly quoted bracket.";
		this.examples.Add(this.example);
		
		this.example						 = new Operator_Example();
		this.example.command		= "Evaluate(<<<The character ; needs string quotation.>>>)";
		this.example.comment		= "This statement contains a correctly quoted semicolon.";
		this.examples.Add(this.example);
		
		this.example			   		= new Operator_Example();
		this.example.comment		= "Quotation is not necessary, if a database field contains special characters.";
		this.example.command		= "Evaluate([Database_Field])";
		this.assumption         = new Operator_Assumption();
		this.assumption.token   = "[Database_Field]";
		// The assumed field value holds the special characters themselves, showing that values
		// read from the database need no quoting.
		this.assumption.value   = ";()\"";
		this.example.assumptions.Add(this.assumption);		
		this.examples.Add(this.example);		
	}
	/// <summary>
	/// Returns false without calling init_evaluate, so result, the parameters and the failure flags
	/// are never touched by this operator.
	/// </summary>
	public override bool evaluate (ref DataRow database_row, String op, ref String result, ref DataSource datasource)
	{
		return false;
	}
}

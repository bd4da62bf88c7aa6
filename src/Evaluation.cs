/*
 * Cuts Evaluate(...) commands out of mail parts and replaces each with a field "[DYNAMICTEXTn]".
 * The command text, the field and the source part are recorded in commands. Field numbers come
 * from commands.Count, so one Evaluation numbers fields across every part it handles.
 * get_email_without_evaluation_commands scans the HTML first and reuses its fields in the plain
 * text before scanning the remaining parts.
 */
using System;
using System.Collections.Generic;

class Evaluation_Command
{
	public string field = "";
	public string command = "";
	public string source = "";
}

class Evaluation
{
	public List<Evaluation_Command> commands = new List<Evaluation_Command>();

	public void get_string_without_evaluation_commands(ref string str, string source)
	{
		int command_pos;

		int num_brackets_in_command = 0;
		
		// rework original text, if it contains special operator commands
		str = str.Replace("&lt;&lt;&lt;", "<<<").Replace("&gt;&gt;&gt;", ">>>");
		// Searching and bracket counting use the lowercase copy, while characters are copied from
		// str, so the command keeps its case.
		string str_lower = str.ToLower().Replace("&lt;&lt;&lt;", "<<<").Replace("&gt;&gt;&gt;", ">>>");
		Operator op = new Operator_Evaluate();

		while ((command_pos = str_lower.IndexOf(op.name.ToLower()+"(")) != -1)
		{									
			Evaluation_Command cmd = new Evaluation_Command();			
			cmd.field = "[DYNAMICTEXT"+commands.Count+"]";
			cmd.source = source;

			bool protected_string = false;
			// Scans until the bracket count returns to zero. In "Evaluate(If(a;b)) rest" the count
			// goes 1, 2, 1, 0, and the command ends at the second ")". Brackets between "<<<" and
			// ">>>" are not counted, and without a closing bracket the command runs to the end of
			// the text.
			for (int i = command_pos; ; i++)
			{
				if (i == str_lower.Length)
				{
					break;
				}
				
				if ((i+2 < str_lower.Length) && (str_lower[i] == '<') && (str_lower[i+1] == '<') && (str_lower[i+2] == '<'))
					protected_string = true;
				if ((i >= 6) && (str_lower[i] == '>') && (str_lower[i-1] == '>') && (str_lower[i-2] == '>'))
					protected_string = false;
								
				if (!protected_string)
				{
					if (str_lower[i] == '(')
						num_brackets_in_command++;
					if (str_lower[i] == ')')
						num_brackets_in_command--;
				}
				
				cmd.command += str[i];
				if ((str_lower[i] == ')') && (num_brackets_in_command == 0) && (!protected_string))
					break;
			}

			// Every occurrence of the same command text gets the same field, and str_lower is
			// rebuilt so its positions match str again.
			str = str.Replace(cmd.command, cmd.field);
			str_lower = str.ToLower();

			commands.Add(cmd);
		}

		// back to replace original line
		str = str.Replace("<<<", "&lt;&lt;&lt;").Replace(">>>", "&gt;&gt;&gt;");
	}

	// apply saved replacings also to others
	public void replace_evaluation_dupes(ref string str)
	{
		// Replaces commands already found, for example in the HTML, with their existing fields, so
		// identical text in another part gets no new number.
		foreach (Evaluation_Command cmd in commands)
		{						
			str = str.Replace(cmd.command, cmd.field);
		}
	}

	public void get_email_without_evaluation_commands(ref string text, ref string html, ref string subject, ref string to)
	{		
		get_string_without_evaluation_commands(ref html, "HTML");
		// apply saved replacings also to text				
		replace_evaluation_dupes(ref text);
		get_string_without_evaluation_commands(ref text, "PlainText");		
		get_string_without_evaluation_commands(ref subject, "Subject");		
		get_string_without_evaluation_commands(ref to, "To");
	}
}

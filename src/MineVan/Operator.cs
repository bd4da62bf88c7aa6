/*
 * Base class for template functions written as Name(p1;p2;...). init_evaluate checks that the
 * expression belongs to this function. It then splits the arguments on top-level semicolons and
 * evaluates each one recursively through Operators before a subclass's evaluate uses them. Values
 * travel between levels wrapped in <<< and >>> so that semicolons and parentheses inside them are
 * not split. Status flags such as donotsend and execution_failed bubble up from nested calls into
 * the enclosing operator.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;

namespace MineVan
{
    class Operator
    {
        public bool getmailheaderstring;
        public bool returns_parameter_list;
        public bool donotsend;
        public bool execution_failed;
        public bool donotaddtolist;
        protected Operator_Assumption assumption;
        protected Operator_Example example;
        public bool email_header;

        public string execution_failed_reason = "";
        public string shortdescription = "";
        public string longdescription = "";
        public string syntax = "";
        public string important_notes = "";
        public List<Operator_Example> examples = new List<Operator_Example>();
        public List<string> parameters = new List<string>();
        public string name = "";
        public string longname = "";
        public string category = "";

        public Operator()
        {
        }

        /// <summary>
        /// A copy with its own parameter list, so a nested call of the same function cannot
        /// overwrite the outer call's parameters.
        /// </summary>
        public Operator copy()
        {
            Operator o = (Operator)MemberwiseClone();
            o.parameters = new List<string>();
            return o;
        }

        protected void init()
        {
        }

        /// <summary>
        /// Subclasses return false when op is not theirs. They return true when they handled it,
        /// even on failure, which they report through execution_failed.
        /// </summary>
        public virtual bool evaluate(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
        {
            return false;
        }

        public virtual void pre_evaluate()
        {
        }

        /// <summary>
        /// Results are wrapped in &lt;&lt;&lt; &gt;&gt;&gt; unless the operator yields a parameter
        /// list, so a caller splitting arguments treats the value as one literal.
        /// </summary>
        public virtual void post_evaluate(ref string result)
        {
            if (!returns_parameter_list)
                result = add_quotes(result);
        }

        /// <summary>
        /// post_evaluate runs only after a successful evaluate, so an unmatched operator's result
        /// is never wrapped.
        /// </summary>
        public virtual bool evaluate2(ref DataRow database_row, string op, ref string result, ref DataSource datasource)
        {
            pre_evaluate();
            bool success = evaluate(ref database_row, op, ref result, ref datasource);
            if (success)
                post_evaluate(ref result);
            return success;
        }

        /// <summary>
        /// Matches case-insensitively and ignores surrounding whitespace. Example: with name
        /// "StartsWith", "  startswith(a;b) " matches, and "StartsWithX(a)" does not.
        /// </summary>
        protected bool is_this_op(string op)
        {
            string op_lower = op.ToLower().Trim();
            if (!op_lower.StartsWith(name.ToLower() + "(") || !op_lower.EndsWith(")"))
                return false;
            return true;
        }

        /// <summary>
        /// Resets the per-call flags, so a previous evaluation's state cannot leak into this one.
        /// Header operators keep their raw, unevaluated parameters.
        /// </summary>
        protected bool init_evaluate(ref DataRow database_row, string op, ref DataSource datasource)
        {
            donotsend = false;
            execution_failed = false;
            donotaddtolist = false;
            execution_failed_reason = "";
            if (!is_this_op(op))
                return false;

            get_parameters(ref name, ref parameters, op);
            if (!email_header)
                evaluate_all_parameters(ref database_row, ref datasource);
            return true;
        }

        protected void evaluate_parameter(ref DataRow database_row, string parameter, ref string result, ref DataSource datasource)
        {
            bool returns_list = false;
            evaluate_parameter(ref database_row, parameter, ref result, ref returns_list, ref datasource);
        }

        /// <summary>
        /// Each parameter is evaluated by a fresh Operators instance. Its donotsend, donotaddtolist
        /// and execution_failed flags are ORed into this operator, and a non-empty failure reason
        /// overwrites the current one.
        /// </summary>
        protected void evaluate_parameter(ref DataRow database_row, string parameter, ref string result, ref bool returns_list, ref DataSource datasource)
        {
            Operators operators = new Operators();
            operators.evaluate(ref database_row, parameter, ref result, ref datasource);
            returns_list = operators.returns_parameter_list;
            if (operators.donotsend)
                donotsend = true;
            if (operators.donotaddtolist)
                donotaddtolist = true;
            if (operators.execution_failed)
                execution_failed = true;
            if (operators.execution_failed_reason != "")
                execution_failed_reason = operators.execution_failed_reason;
            if (!returns_list)
                remove_quotes(ref result);
        }

        /// <summary>
        /// A list-valued result is split again and spliced in place. Example: if parameter 1 of
        /// [x,y,z] yields pieces a,b,c, the list becomes [x,a,b,c,z].
        /// </summary>
        protected void evaluate_all_parameters(ref DataRow database_row, ref DataSource datasource)
        {
            bool returns_list = false;
            string result = "";
            for (int i = 0; i < parameters.Count; i++)
            {
                evaluate_parameter(ref database_row, parameters[i], ref result, ref returns_list, ref datasource);
                if (!returns_list)
                {
                    parameters[i] = result;
                }
                else
                {
                    string list_name = "";
                    List<string> list_parameters = new List<string>();
                    get_parameters(ref list_name, ref list_parameters, result);
                    parameters[i] = list_parameters[0];
                    for (int j = 1; j < list_parameters.Count; j++)
                        parameters.Insert(i + j, list_parameters[j]);
                    i += list_parameters.Count - 1;
                }
            }
        }

        private static bool is_escaped(ref string parameters_str, int i)
        {
            if (i == 0)
                return false;
            if (parameters_str[i - 1] == '\\' && parameters_str[i] == '"')
                return true;
            return false;
        }

        /// <summary>
        /// Strips the markers only when both the leading &lt;&lt;&lt; and the trailing &gt;&gt;&gt;
        /// are present. "&lt;&lt;&lt;abc&gt;&gt;&gt;" becomes "abc", "&lt;&lt;&lt;&gt;&gt;&gt;"
        /// becomes the empty string, and "&lt;&lt;abc&gt;&gt;&gt;" is unchanged.
        /// </summary>
        public static void remove_quotes(ref string parameter)
        {
            if (parameter.Length >= 6 &&
                parameter[0] == '<' && parameter[1] == '<' && parameter[2] == '<' &&
                parameter[parameter.Length - 3] == '>' && parameter[parameter.Length - 2] == '>' && parameter[parameter.Length - 1] == '>')
            {
                parameter = parameter.Substring(3, parameter.Length - 6);
            }
        }

        public static string add_quotes(string parameter)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<<<");
            if (parameter != null)
                sb.Append(parameter);
            sb.Append(">>>");
            return sb.ToString();
        }

        /// <summary>
        /// Drops the first name.Length characters of the trimmed op, then one outer pair of
        /// parentheses, then splits on semicolons at depth 0 outside quoted spans. Example: with
        /// name "If", "If(A(x;y);&lt;&lt;&lt;a;b&gt;&gt;&gt;)" yields "A(x;y)" and "a;b".
        /// </summary>
        public static void get_parameters(ref string name, ref List<string> parameters, string op)
        {
            op = op.Trim();
            string parameters_str = op.Substring(name.Length, op.Length - name.Length);
            if (parameters_str.Length >= 2 && parameters_str[0] == '(' && parameters_str[parameters_str.Length - 1] == ')')
                parameters_str = parameters_str.Substring(1, parameters_str.Length - 2);

            string current = "";
            parameters.Clear();
            int depth = 0;
            bool quoted = false;
            for (int i = 0; i < parameters_str.Length; i++)
            {
                // A quoted span starts only when <<< opens a new argument, so <<< in the middle of
                // an argument does not suspend splitting.
                if (i + 2 < parameters_str.Length && current == "" &&
                    parameters_str[i] == '<' && parameters_str[i + 1] == '<' && parameters_str[i + 2] == '<')
                    quoted = true;
                if (i >= 5 && parameters_str[i] == '>' && parameters_str[i - 1] == '>' && parameters_str[i - 2] == '>')
                    quoted = false;

                if (!quoted)
                {
                    if (parameters_str[i] == '(')
                        depth++;
                    if (parameters_str[i] == ')')
                        depth--;
                }

                if (parameters_str[i] == ';' && depth == 0 && !quoted)
                {
                    remove_quotes(ref current);
                    parameters.Add(current);
                    current = "";
                }
                else
                {
                    current += parameters_str[i];
                }
            }
            remove_quotes(ref current);
            parameters.Add(current);
        }
    }
}

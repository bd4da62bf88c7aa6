/*
 * One mailing: the parts and options that CreateEmail or a scheduled task fill in, and send, which
 * hands it to the server. The Evaluate(...) commands of the parts are cut out once by Evaluation;
 * for each row of the list they are evaluated through Operators, and each column's value is sent
 * for its [column] field, so the server fills the fields of one message per recipient. Rows whose
 * evaluation sets donotsend, and addresses DoNotSend finds, are not sent but reported with their
 * status (10 donotsend, 6 unsubscribed, 8 permanent error). The server's answers land in jobid and
 * sent_emails; an error message from it is thrown as MyException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace MineVan
{
    public class Email
    {
        public DataSource datasource;
        public bool htmlpart_changed;
        public bool textpart_changed;
        public bool send_html;
        public bool send_text;
        public string html = "";
        public string plaintext = "";
        public string subject = "";
        public string subject_unmodified = "";
        public string to = "";
        public string from = "";
        /// <summary>
        /// 0 none, 1 opened e-mails, 2 opened e-mails and clicked links.
        /// </summary>
        public int tracking;
        public bool geolocation;
        public bool track_forwarded_emails;
        public bool anonymize_statistics;
        public bool track_reading_time;
        public int delivery_time;

        public string jobid = "";
        public int sent_emails = 0;
        public int skipped_emails = 0;

        /// <summary>
        /// mode 0 sends from a window and shows the upload's progress; 1 sends unattended.
        /// </summary>
        public void send(int mode)
        {
            string text = send_text ? plaintext : "", body_html = send_html ? html : "", subj = subject, to_ = to;
            Evaluation evaluation = new Evaluation();
            evaluation.get_email_without_evaluation_commands(ref text, ref body_html, ref subj, ref to_);

            datasource.limit = false;
            datasource.open_table();
            DataTable table = datasource.dataset.Tables[0];
            List<string> fields = new List<string>();
            foreach (Evaluation_Command command in evaluation.commands)
                fields.Add(command.field);
            foreach (DataColumn column in table.Columns)
                fields.Add("[" + Global.get_valid_fieldname(column.ColumnName) + "]");

            Operators.reset_static_values();
            DoNotSend donotsend = new DoNotSend();
            StringBuilder recipients = new StringBuilder(), skipped = new StringBuilder();
            skipped_emails = 0;
            foreach (DataRow r in table.Rows)
            {
                DataRow row = r;
                string address = row[datasource.email_address_field].ToString().Trim();
                int time = 0;
                int status = donotsend.find(address, ref time);
                StringBuilder values = new StringBuilder(address + "\n");
                Operators operators = new Operators();
                for (int i = 0; i < evaluation.commands.Count && status == -1; i++)
                {
                    string result = "";
                    operators.evaluate(ref row, evaluation.commands[i].command, ref result, ref datasource);
                    if (operators.donotsend)
                        status = 10;
                    values.Append(UTF8.ToUTF8(result) + "\n");
                }
                if (status != -1)
                {
                    skipped.Append(address + "\n" + status + "\n");
                    skipped_emails++;
                    continue;
                }
                foreach (DataColumn column in table.Columns)
                    values.Append(UTF8.ToUTF8(row[column].ToString()) + "\n");
                recipients.Append(values);
            }

            string boundary = "=_" + Guid.NewGuid().ToString("N");
            StringBuilder message = new StringBuilder();
            message.Append("From: " + from + "\r\nTo: " + to_ + "\r\nSubject: " + subj + "\r\nMIME-Version: 1.0\r\n");
            message.Append("Content-Type: multipart/alternative; boundary=\"" + boundary + "\"\r\n\r\n");
            if (send_text)
                message.Append("--" + boundary + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Transfer-Encoding: 8bit\r\n\r\n" + text + "\r\n");
            if (send_html)
                message.Append("--" + boundary + "\r\nContent-Type: text/html; charset=utf-8\r\nContent-Transfer-Encoding: 8bit\r\n\r\n" + body_html + "\r\n");
            message.Append("--" + boundary + "--\r\n");
            // One byte per character on the wire: the message goes as its UTF-8 bytes.
            string body = Encoding.GetEncoding(28591).GetString(Encoding.UTF8.GetBytes(message.ToString()));

            Server server = new Server();
            Server.connect(ref server);
            server.send_command(Server.CMD_EMAILS, mode);
            server.send_command(Server.CMD_JOBNAME, UTF8.ToUTF8(subject_unmodified));
            server.send_command(Server.CMD_LISTNAME, UTF8.ToUTF8(datasource.name));
            server.send_command(Server.CMD_SENDEREMAIL, UTF8.ToUTF8(from));
            server.send_command(Server.CMD_TRACKING, tracking);
            server.send_command(Server.CMD_GEOLOCATION, geolocation ? 1 : 0);
            server.send_command(Server.CMD_ANONYMIZESTATISTICS, anonymize_statistics ? 1 : 0);
            server.send_command(Server.CMD_TRACKFORWARDEDEMAILS, track_forwarded_emails ? 1 : 0);
            server.send_command(Server.CMD_TRACKREADINGTIME, track_reading_time ? 1 : 0);
            server.send_command(Server.CMD_DELIVERYTIME, delivery_time);
            server.send_command(Server.CMD_FIELDS, string.Join("\n", fields.ToArray()));
            server.send_command(Server.CMD_EMAILSIZE, body.Length);
            server.send_large_command(Server.CMD_EMAILBODY, body);
            server.send_command(Server.CMD_RECIPIENTSSIZE, recipients.Length);
            if (mode == 0)
                server.send_large_command_progress_title = "Sending Email to Server.";
            server.send_large_command(Server.CMD_RECIPIENTS, recipients.ToString());
            server.send_command(Server.CMD_RECIPIENTSDONOTSENDSIZE, skipped.Length);
            server.send_large_command(Server.CMD_RECIPIENTSDONOTSEND, skipped.ToString());
            server.send_command(Server.CMD_EOT);

            string error = "";
            do
            {
                if (!server.receive_command())
                    throw new MyException("Connection was aborted. Check your internet connection.");
                switch (server.incoming_command.cmd_no)
                {
                    case Server.CMD_ID:
                        jobid = server.incoming_command.data;
                        break;
                    case Server.CMD_SENTEMAILS:
                        sent_emails = Convert.ToInt32(server.incoming_command.data);
                        break;
                    case Server.CMD_ERRORMSG:
                        error += server.incoming_command.data;
                        break;
                }
            } while (server.incoming_command.cmd_no != Server.CMD_EOT);
            server.close();
            if (error != "")
                throw new MyException(error);
        }
    }
}

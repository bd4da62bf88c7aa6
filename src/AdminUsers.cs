/*
 * Keeps a static copy of the server's user accounts and offers counts over that copy. Each server
 * operation opens its own Server connection, sends one command and reads replies until Bye, then
 * closes. Fail replies are shown in a message box. A dropped receive throws MyException. update
 * reloads the copy at most once per interval unless forced, and purge makes the next update
 * reload.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

public class AdminUsers
{
	/// <summary>
	/// Filled by update and added to by adduser. moduser, linkusers and rename leave it unchanged,
	/// so it can be stale until the next update.
	/// </summary>
	public static List<AdminUserParameters> users = new List<AdminUserParameters>();
	/// <summary>
	/// Sum of max_emails over the users loaded by update. adduser does not add to it.
	/// </summary>
	public static long overall_quota = 0;
	/// <summary>
	/// Zero means never loaded or purged, so the next update that is not forced always reloads.
	/// </summary>
	static long last_update_ticks = 0;
	public static string server_stats = "";

	public static int no_users()
	{
		return users.Count;
	}

	public static int count_licenses(int license)
	{
		int count = 0;
		foreach (AdminUserParameters user in users)
			if (user.license == license && user.active == 1)
				count++;
		return count;
	}

	public static int count_emails()
	{
		int count = 0;
		foreach (AdminUserParameters user in users)
			count += user.sent_emails;
		return count;
	}

	/// <summary>
	/// Any value other than 1 counts as inactive, so users with active equal to 2 are counted here
	/// but never by count_licenses.
	/// </summary>
	public static int count_inactive()
	{
		int count = 0;
		foreach (AdminUserParameters user in users)
			if (user.active != 1)
				count++;
		return count;
	}

	/// <summary>
	/// Sends the user's serialized parameters. UserData replies are ignored, and a Fail is only
	/// shown, so the caller cannot tell whether the change happened.
	/// </summary>
	public static void moduser(AdminUserParameters u)
	{
		Server server = new Server();
		Server.connect(ref server);

		server.send_command((int)Server.command_list.AdminModUser, u.user_parameters_to_str());
		while (server.incoming_command.cmd_no != (int)Server.command_list.Bye)
		{
			if (!server.receive_command())
				throw new MyException("Connection was aborted. Check your internet connection.");
			switch (server.incoming_command.cmd_no)
			{
				case (int)Server.command_list.UserData:
					// Nothing
					break;
				case (int)Server.command_list.Fail:
					MyMessageBox.Show("Message from Server: " + server.incoming_command.data,
						"Failure.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					break;
			}
		}
		server.close();
	}

	/// <summary>
	/// Returns false if any Fail reply arrived.
	/// </summary>
	public static bool adduser(AdminUserParameters u)
	{
		bool ok = true;
		Server server = new Server();
		Server.connect(ref server);

		server.send_command((int)Server.command_list.AdminAddUser, u.user_parameters_to_str());
		while (server.incoming_command.cmd_no != (int)Server.command_list.Bye)
		{
			if (!server.receive_command())
				throw new MyException("Connection was aborted. Check your internet connection.");
			switch (server.incoming_command.cmd_no)
			{
				case (int)Server.command_list.Fail:
					ok = false;
					MyMessageBox.Show("Message from Server: " + server.incoming_command.data,
						"Cannot add user.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					break;
			}
		}
		server.close();
		// The user is cached only on success, so a rejected user never appears in the list.
		if(ok)
			users.Add(u);
		return ok;
	}

	public static void linkusers(AdminUserParameters u1, AdminUserParameters u2)
	{
		Server server = new Server();
		Server.connect(ref server);

		// Both usernames travel in one payload, separated by a newline, with u1 first.
		server.send_command((int)Server.command_list.AdminLinkUsers, u1.username + "\n" + u2.username);
		while (server.incoming_command.cmd_no != (int)Server.command_list.Bye)
		{
			if(!server.receive_command())
				throw new MyException("Connection was aborted. Check your internet connection.");
			switch (server.incoming_command.cmd_no)
			{
				case (int)Server.command_list.Fail:
					MyMessageBox.Show("Message from Server: " + server.incoming_command.data,
						"Failure.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					break;
			}
		}
		server.close();
	}

	public static void purge()
	{
		last_update_ticks = 0;
		users.Clear();
	}

	/// <summary>
	/// Sends u1's username, then a newline, then u2's username. The cached entries are not renamed.
	/// </summary>
	public static void rename(AdminUserParameters u1, AdminUserParameters u2)
	{
		Server server = new Server();
		Server.connect(ref server);

		server.send_command((int)Server.command_list.AdminRenameUser,
			u1.username + "\n" + u2.username);
		while (server.incoming_command.cmd_no != (int)Server.command_list.Bye)
		{
			if (!server.receive_command())
				throw new MyException("Connection was aborted. Check your internet connection.");
			switch (server.incoming_command.cmd_no)
			{
				case (int)Server.command_list.Fail:
					MyMessageBox.Show("Message from Server: " + server.incoming_command.data,
						"Failure.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					break;
			}
		}
		server.close();
	}

	public static void update(bool force)
	{
		if (!force)
		{
			DateTime now = DateTime.Now;
			// A tick is 100 ns, so 12E+11 ticks is 120,000 seconds, about 33 hours. Calls within
			// that time after the last load return at once.
			if (now.Ticks - last_update_ticks < 12E+11)
				return;
		}

		// The copy is cleared before connecting. If the connection throws, the list stays empty
		// and last_update_ticks is unchanged, so the next call tries again.
		overall_quota = 0;
		users.Clear();

		Server server = new Server();
		Server.connect(ref server);
		// Both requests are sent before reading, and the loop handles either reply type by its
		// command number, whatever their order.
		server.send_command((int)Server.command_list.AdminGetServerStats);
		server.send_command((int)Server.command_list.SendUsers);
		while (server.incoming_command.cmd_no != (int)Server.command_list.Bye)
		{
			if (!server.receive_command())
				throw new MyException("Connection was aborted. Check your internet connection.");
			switch (server.incoming_command.cmd_no)
			{
				case (int)Server.command_list.UserData:
					AdminUserParameters p = new AdminUserParameters();
					// A malformed record throws and leaves users holding only the records read so
					// far.
					if (!p.str_to_user_parameters(server.incoming_command.data))
						throw new MyException("Received unknown data format from server.");
					overall_quota += p.max_emails;
					users.Add(p);
					break;

				case (int)Server.command_list.AdminGetServerStats:
					server_stats = server.incoming_command.data;
					break;
			}
		}
		server.close();
		// Stamped only after a full read, so a failed load does not hold off the next attempt.
		last_update_ticks = DateTime.Now.Ticks;
	}
}

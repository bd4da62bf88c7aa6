/*
 * Reads contacts from an Outlook contact folder through a Redemption session and writes newly
 * added rows back as contacts. select_table logs on, walks every store's folder tree to list
 * contact folders by path, and shows the picker dialog; the chosen path is kept in table.
 * open_table logs on again, finds the folder whose built path equals table, runs a MAPI table
 * query and copies each row into a one-table DataSet. update turns Added rows into contacts in the
 * folder that open_table found. Each instance has a session of its own.
 */
using System;
using System.Collections.Generic;
using Redemption;
using System.Windows.Forms;
using System.Data;
using MineVan;

/// <summary>
/// Class OutlookFolder
/// </summary>
class OutlookFolder
{
    /// <summary>
    /// class OutlookFolder
    /// </summary>
    public OutlookFolder()
    {
    }
    /// <summary>
    /// The mapifolder
    /// </summary>
    public RDOFolder mapifolder;
    /// <summary>
    /// The name
    /// </summary>
    public string name;
}
/// <summary>
/// Class DataSourceOutlook
/// </summary>
/// <seealso cref="DataSource" />
public class DataSourceOutlook : DataSource
{
    /// <summary>
    /// class DataSourceOutlook
    /// </summary>
    public DataSourceOutlook()
    {
        id_ = 12;
        // Regardless of this flag, update below rejects modified and deleted rows.
        cannot_be_edited = true;
    }
    /// <summary>
    /// The rdosession
    /// </summary>
    private RDOSession rdosession = null;
    /// <summary>
    /// The rdofolder
    /// </summary>
    private RDOFolder rdofolder = null;
    /// <summary>
    /// Finalizes an instance of the <see cref="DataSourceOutlook"/> class.
    /// </summary>
    ~DataSourceOutlook()
    {
        // Logs off this instance's own session. Any error is swallowed so finalization never
        // throws, including when no session was ever created.
        try
        {
            rdosession.Logoff();
        }
        catch
        {
        }
    }
    /// <summary>
    /// Extendeds the database.
    /// </summary>
    /// <returns>System.Int32.</returns>
    public override int extended_database()
    {
        return 0;
    }
    /// <summary>
    /// Types this instance.
    /// </summary>
    /// <returns>System.String.</returns>
    public override string type()
    {
        return "Microsoft Outlook";
    }
    /// <summary>
    /// Details this instance.
    /// </summary>
    /// <returns>System.String.</returns>
    public override string details()
    {
        return "Connect to Microsoft Outlook 98/2000/2002/2003/2007/2010";
    }
    /// <summary>
    /// Opens the source.
    /// </summary>
    /// <returns>Always <c>true</c>.</returns>
    public override bool open_source()
    {
        // No connection is made here; logon happens in select_table and open_table.
        return true;
    }
    /// <summary>
    /// Updates this instance.
    /// </summary>
    public override void update()
    {
        // rdofolder must have been set by a successful open_table, and new contacts go into that
        // folder.
        RDOContactItem rdocontactitem;
        bool accept = false;
        foreach (DataRow datarow in dataset.Tables[0].Rows)
        {
            switch (datarow.RowState)
            {
                // RejectChanges puts the row back to its loaded state, so deleted and edited rows
                // are restored and nothing is written to Outlook.
                case DataRowState.Deleted:
                    MyMessageBox.Show("Deleting not supported with Outlook Databases.", "Deleting not supported", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    datarow.RejectChanges();
                    break;
                case DataRowState.Modified:
                    MyMessageBox.Show("Modifying not supported with Outlook Databases.", "Modifying not supported", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    datarow.RejectChanges();
                    break;
                case DataRowState.Added:
                    // Each Added row becomes a new contact item, and the columns read below use
                    // the names that open_table creates.
                    rdocontactitem = (RDOContactItem)rdofolder.Items.Add("IPM.Contact");
                    rdocontactitem.Email1Address = datarow["Email1Address"].ToString();
                    // The cell is compared with the enum member names, so the text olFemale or
                    // olMale selects that gender. Any other value, including empty, gives
                    // olUnspecified.
                    if (datarow["Gender"].ToString() == rdoGender.olFemale.ToString())
                    {
                        rdocontactitem.Gender = rdoGender.olFemale;
                    }
                    else if (datarow["Gender"].ToString() == rdoGender.olMale.ToString())
                    {
                        rdocontactitem.Gender = rdoGender.olMale;
                    }
                    else
                    {
                        rdocontactitem.Gender = rdoGender.olUnspecified;
                    }
                    rdocontactitem.JobTitle = datarow["JobTitle"].ToString();
                    rdocontactitem.WebPage = datarow["Webpage"].ToString();
                    rdocontactitem.MiddleName = datarow["MiddleName"].ToString();
                    rdocontactitem.CompanyName = datarow["CompanyName"].ToString();
                    rdocontactitem.ISDNNumber = datarow["ISDNNumber"].ToString();
                    rdocontactitem.Profession = datarow["Profession"].ToString();
                    rdocontactitem.HomeAddress = datarow["HomeAddress"].ToString();
                    rdocontactitem.HomeAddressPostalCode = datarow["HomeAddressPostalCode"].ToString();
                    rdocontactitem.HomeAddressCity = datarow["HomeAddressCity"].ToString();
                    rdocontactitem.HomeAddressStreet = datarow["HomeAddressStreet"].ToString();
                    rdocontactitem.FullName = datarow["FullName"].ToString();               
                    rdocontactitem.FirstName = datarow["FirstName"].ToString();
                    rdocontactitem.Language = datarow["Language"].ToString();
                    rdocontactitem.LastName = datarow["LastName"].ToString();
                    // If Save throws, the exception leaves update: contacts saved earlier remain
                    // and AcceptChanges is not reached.
                    rdocontactitem.Save();
                    accept = true;
                    break;
            }
        }
        // Only added rows set the flag. AcceptChanges then marks them Unchanged, so the next
        // update does not save them again.
        if (accept)
        {
            dataset.AcceptChanges();
        }
    }

    /// <summary>
    /// Gets all folders.
    /// </summary>
    /// <returns>List&lt;OutlookFolder&gt;.</returns>
    private List<OutlookFolder> get_all_folders()
    {
        List<OutlookFolder> folderlist = new List<OutlookFolder>();
        // A null folder starts the walk at the top of every store and clears the list first.
        get_all_folders(null, "", ref folderlist);
        return folderlist;
    }
    /// <summary>
    /// Gets all folders.
    /// </summary>
    /// <param name="mapifolder">The mapifolder.</param>
    /// <param name="path">The path.</param>
    /// <param name="folderlist">The folderlist.</param>
    private void get_all_folders(RDOFolder mapifolder, string path, ref List<OutlookFolder> folderlist)
    {
        OutlookFolder outlookfolder;
        if (mapifolder == null)
        {
            folderlist.Clear();
            foreach (RDOStore rdostore in rdosession.Stores)
            {
                foreach (RDOFolder folder in rdostore.IPMRootFolder.Folders)
                {
                    // At the top level a folder counts when its default message class contains
                    // IPM.Contact, and its name gets a trailing space. Below that level the class
                    // must equal IPM.Contact exactly and no space is added. open_table matches
                    // these strings exactly, so both must be built the same way.
                    if (folder.DefaultMessageClass.IndexOf("IPM.Contact") != -1)
                    {
                        outlookfolder = new OutlookFolder();
                        outlookfolder.mapifolder = folder;
                        outlookfolder.name = rdostore.Name + "/" + folder.Name + " ";
                        folderlist.Add(outlookfolder);
                    }
                    // Every folder is descended into, whether or not it holds contacts, so a
                    // contact folder under a mail folder is still found.
                    get_all_folders(folder, rdostore.Name + "/" + folder.Name, ref folderlist);
                }
            }
            return;
        }
        // Errors while reading a subtree are swallowed, so an unreadable folder and everything
        // below it are left out of the list instead of stopping the walk.
        try
        {
            foreach (RDOFolder f in mapifolder.Folders)
            {
                if (f != null)
                {
                    if (f.DefaultMessageClass == "IPM.Contact")
                    {
                        outlookfolder = new OutlookFolder();
                        outlookfolder.mapifolder = f;
                        // Example: store S with folder A that contains contacts folder B gives
                        // S/A/B.
                        outlookfolder.name = path + "/" + f.Name;
                        folderlist.Add(outlookfolder);
                    }
                    get_all_folders(f, path + "/" + f.Name, ref folderlist);
                }

            }
        }
        catch
        {
        }
    }
    /// <summary>
    /// Selects the table.
    /// </summary>
    /// <returns><c>true</c> if a folder was selected, <c>false</c> otherwise.</returns>
    public override bool select_table()
    {
        List<OutlookFolder> folderlist;
        try
        {
            // A failed logon, like any exception raised later in this block, is reported by the
            // catch below, and the method returns false.
            if (!get_rdosession())
                throw new MyException("Cannot log on to Outlook.");
            tables = new List<string>();
            folderlist = get_all_folders();
            foreach (OutlookFolder outlookfolder in folderlist)
            {
                tables.Add(outlookfolder.name);
            }
            DataSource_SelectTable tf = new DataSource_SelectTable(ref tables);
            if (tf.ShowDialog() == DialogResult.OK)
            {
                // table and source both get the folder path, which open_table later compares
                // against freshly built paths.
                table = tf.table;
                source = tf.table;
                return true;
            }
        }
        catch (Exception ex)
        {
            MyMessageBox.Show("Cannot get connection to Outlook.\n\nReason:\n" + ex.Message, "Connection failed.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        return false;
    }
    /// <summary>
    /// Selects the email field.
    /// </summary>
    /// <returns>Always <c>true</c>.</returns>
    public override bool select_email_field()
    {
        // Fixed to the first column that open_table creates.
        email_address_field = "Email1Address";
        return true;
    }

    /// <summary>
    /// Gets the rdosession.
    /// </summary>
    /// <returns><c>true</c> if the logon succeeded, <c>false</c> otherwise.</returns>
    private bool get_rdosession()
    {
        try
        {
            // A new session replaces this instance's one on each call, so select_table and
            // open_table each log on again.
            rdosession = new RDOSession();
            rdosession.Logon("Outlook", null, null, null, null, null);
        }
        catch
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Opens the table.
    /// </summary>
    /// <returns><c>true</c> if the data was loaded, <c>false</c> otherwise.</returns>
    public override bool open_table()
    {
        // After a complete load, limited_dataset is false and the loaded data is kept without
        // reloading.
        if (!limited_dataset)
        {
            return true;
        }
        int cnt = 0;
        int numberofcontacts = 0;
        dataset = new DataSet();
        ProgressLocal progress = new ProgressLocal("Loading Outlook Data.");
        dataset.Tables.Add("Table");
        dataset.Tables[0].Columns.Add("Email1Address");
        dataset.Tables[0].Columns.Add("Gender");
        dataset.Tables[0].Columns.Add("LastName");
        dataset.Tables[0].Columns.Add("FullName");
        dataset.Tables[0].Columns.Add("JobTitle");
        dataset.Tables[0].Columns.Add("Language");
        dataset.Tables[0].Columns.Add("FirstName");
        dataset.Tables[0].Columns.Add("Webpage");
        dataset.Tables[0].Columns.Add("MiddleName");
        dataset.Tables[0].Columns.Add("CompanyName");
        dataset.Tables[0].Columns.Add("ISDNNumber");
        dataset.Tables[0].Columns.Add("Profession");
        dataset.Tables[0].Columns.Add("HomeAddress");
        dataset.Tables[0].Columns.Add("HomeAddressPostalCode");
        dataset.Tables[0].Columns.Add("HomeAddressCity");
        dataset.Tables[0].Columns.Add("HomeAddressStreet");
        dataset.Tables[0].Columns.Add("EntryID");
        try
        {
            if (!get_rdosession())
                throw new MyException("Cannot log on to Outlook.");
            // Reset so that the lookup below decides the folder afresh on every load.
            rdofolder = null;
            List<OutlookFolder> folderlist = get_all_folders();
            foreach (OutlookFolder outlookfolder in folderlist)
            {
                if (outlookfolder.name == table)
                {
                    rdofolder = outlookfolder.mapifolder;
                    break;
                }
            }
            // The stored path must still match a folder; a renamed or removed folder raises an
            // error that the catch reports.
            if (rdofolder == null)
            {
                throw new MyException("Folder '" + table + "' was not found in your Outlook Database. Was it renamed or removed?");
            }
            RDOItems items = rdofolder.Items;
            // where is appended verbatim after the FROM clause, so it must hold its own clause
            // text; when it is empty, the whole folder is read.
            if (where == "")
            {
                items.MAPITable.ExecSQL("SELECT Email1Address,Gender,LastName,FullName,JobTitle,Language,FirstName,Webpage,MiddleName,CompanyName,ISDNNumber,Profession,HomeAddress,HomeAddressPostalCode,HomeAddressCity,HomeAddressStreet from Folder");
            }
            else
            {
                items.MAPITable.ExecSQL("SELECT Email1Address,Gender,LastName,FullName,JobTitle,Language,FirstName,Webpage,MiddleName,CompanyName,ISDNNumber,Profession,HomeAddress,HomeAddressPostalCode,HomeAddressCity,HomeAddressStreet from Folder " + where);
            }

            numberofcontacts = items.MAPITable.RowCount;
            items.MAPITable.GoToFirst();
            while (true)
            {
                object[] row = (object[])items.MAPITable.GetRow();
                // GetRow returns null after the last row, which ends the loop.
                if (row == null)
                {
                    break;
                }
                DataRow datarow = dataset.Tables[0].NewRow();
                // Values are copied by position, so the SELECT column order must match the
                // Columns.Add order above. The query has 16 columns, so the seventeenth, EntryID,
                // is not touched.
                for (int i = 0; i < row.Length; i++)
                {
                    // A value whose text is exactly -2147221233 is stored as an empty string
                    // instead of that number.
                    if (row[i].ToString() == "-2147221233")
                    {
                        datarow[i] = "";
                    }
                    else
                    {
                        datarow[i] = row[i].ToString();
                    }
                }
                dataset.Tables[0].Rows.Add(datarow);
                cnt++;
                // cnt counts rows already added, so with limit on the loop stops after the 201st
                // row.
                if (limit == true && cnt > 200)
                {
                    break;
                }
                // Progress is refreshed every 100 rows against RowCount, for example at 100 and at
                // 200.
                if (cnt % 100 == 0)
                {
                    progress.set(cnt, numberofcontacts);
                }
            }
            if (limit == false)
            {
                // Clearing the flag records a complete load, so the next open_table returns at
                // once. After a capped load the flag stays true and the table is read again.
                limited_dataset = false;
            }
        }
        catch (Exception ex)
        {
            // On failure the progress window is closed and false is returned; rows already added
            // stay in the new DataSet.
            progress.end();
            MyMessageBox.Show("Cannot open Outlook Database.\n\nReason: " + ex.Message, "Loading of Outlook Data failed.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }
        // Marks all loaded rows Unchanged, so update treats only rows added afterwards as new
        // contacts.
        dataset.AcceptChanges();
        progress.end();
        return true;
    }
}

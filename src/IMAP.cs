/*
 * Keeps one IMAP folder's messages as a DataTable, loaded through DataSourceIMAP with the stored
 * host, credentials and folder. Each update() bumps a mutex-guarded counter after loading.
 * updated() compares that counter with the last value the GUI saw, so a caller polling it learns
 * of each completed load once.
 */
using System.Threading;
using System.Windows.Forms;
using System.Data;
using Rebex.Mail;
using Rebex.Net;


class IMAPFolder {
    public string folder;
    public string username;
    public string password;
    public string host;
    private TreeNode treenode;
    private Mutex mutex = new Mutex();
    private int gui_update = 0; 
    private DataSourceIMAP datasource;
    private DataTable datatable;
    private int last_update_;
    public int unseen_count() { return 0; }
    private int last_update() {
        mutex.WaitOne();
        int result = last_update_;
        mutex.ReleaseMutex();
        return result;
    }
    private void inc_last_update() {
        mutex.WaitOne();
        last_update_++;
        mutex.ReleaseMutex();
    }
    public bool updated() {
        if (gui_update < last_update()){
            gui_update = last_update();
            return true;
        }
        return false;
    }
    public void update() {
        datasource = new DataSourceIMAP();
        datasource.source = host;
        datasource.username = username;
        datasource.password = password;
        datasource.catalog = folder;
        // The first call only takes the cached table and makes no fetch; the counter still
        // advances when no cache exists, so the next call opens the folder and reads it afresh.
        if (last_update() == 0) {
            if  (datasource.get_cached_datatable())
                datatable = datasource.cacheddatatable;
            inc_last_update();
            return;
        }
        datasource.open_table();
        this.datatable = datasource.datatable();
        inc_last_update();
    }
}
public class IMAPFolders {
    public IMAPFolders() {
    }
}

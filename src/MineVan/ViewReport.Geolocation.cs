/*
 * Shows the geolocation results of a newsletter and routes the report tree to its views. Every
 * geolocation view reads the same semicolon-delimited file at geolocation_path through
 * DataSourceCSV. It then either binds the raw rows to a grid, or groups them by group_geolocation
 * into per-location open and click counts for the summary grid and the world map. The radio
 * buttons store the grouping mode in mode_summary_geolocation or group_mode_map before redrawing.
 * The map encodes each symbol's relative size in its Name so that the size slider can rescale
 * symbols later without reloading the file. update_controls hides every panel and then calls the
 * display method that matches the selected tree node.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Data;
using Dundas.Charting.WinControl;
using SpottyDogSoftware.Controls;
using System.IO;


namespace MineVan
{
	public partial class ViewReport : System.Windows.Forms.Form
	{
        /// <summary>
        /// Binds the raw geolocation rows to dataGridView5, with converted local times and a
        /// readable Open/Click column in place of the numeric Type.
        /// </summary>
        private void display_geolocationdata() {
			if (!System.IO.File.Exists(geolocation_path)) {
				MyMessageBox.Show("Geolocation was not activated when the newsletter was sent.","Cannot display geolocation data.",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}
			this.tableLayoutPanel13.Visible = true;
			ProgressLocal p = new ProgressLocal("Preparing Data.");
			DataSourceCSV s = new DataSourceCSV();
			// open_source, select_table and open_table are called in this order before dataset is
			// read, the same sequence used in group_geolocation.
			s.aux1 = "Delimited(;)";
			s.order = "Time";
			s.source = this.geolocation_path;
			s.open_source();
			s.select_table();
			s.open_table();
			this.dataGridView5.DataSource = s.dataset;
			this.dataGridView5.DataMember = "Table";
			DataTable dtmp = s.dataset.Tables[0];
			// The table and grid are passed by ref. The block below expects this call to have
			// produced a "Local Time" column.
			convert_unixtime_to_localtime(ref dtmp, ref this.dataGridView5);
			// A missing column only skips the layout and sorting here, so the grid is still shown.
			try {
				this.dataGridView5.Columns["Local Time"].Width = 130;
				this.dataGridView5.Columns["Local Time"].DisplayIndex = 0;
				this.dataGridView5.Columns["EmailAddress"].Width = 200;
				this.dataGridView5.Sort(this.dataGridView5.Columns["Local Time"],ListSortDirection.Ascending);
			}
			catch{}
			// The column is added to the already bound table and filled row by row. The grid code
			// below reaches it as Columns["Open/Click"].
			s.dataset.Tables[0].Columns.Add("Open/Click");
			for (int i=0;i < s.dataset.Tables[0].Rows.Count;i++) {
				try {
					// Type 0 becomes "Click" and 1 becomes "Open". Any other value, or one that
					// cannot be converted, leaves the cell empty, and the per-row catch keeps one
					// bad row from stopping the rest.
					switch (Convert.ToInt32(s.dataset.Tables[0].Rows[i]["Type"])) {
                        case 0:
							s.dataset.Tables[0].Rows[i]["Open/Click"] = "Click";
							break;
						case 1:
							s.dataset.Tables[0].Rows[i]["Open/Click"] = "Open";
							break;
					}
				}
				catch{}
			}
			// These lines are outside any try, so they assume the file has a Type column and that
			// the added Open/Click column reached the grid.
			this.dataGridView5.Columns["Type"].Visible = false;
			this.dataGridView5.Columns["Open/Click"].DisplayIndex = 1;
			this.dataGridView5.Columns["Open/Click"].Width = 60;
			p.end();
		}

        //Für Geolocation: Geolocation-Daten zusammenfassen.
        private void summary_geolocation() {
			if (!System.IO.File.Exists(geolocation_path)) {
				MyMessageBox.Show("Geolocation was not activated when the newsletter was sent.","Cannot display geolocation data.",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}
			// The grouping comes from mode_summary_geolocation, which radio buttons 1 to 4 set to
			// 0 to 3. The largest total is listed first, and Location Short stays hidden because
			// the map uses it only as a label.
			this.groupBox9.Visible = true;
			DataTable geo_summary = null;
			group_geolocation(ref geo_summary,mode_summary_geolocation);
			this.dataGridView6.DataSource = geo_summary;
			this.dataGridView6.Sort(this.dataGridView6.Columns["Sum"],ListSortDirection.Descending);
			this.dataGridView6.Columns["Location"].Width = 200;
			this.dataGridView6.Columns["Location Short"].Visible = false;
		}
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e) {
            // Mode 0 groups by country, 1 by country and region, 2 by country and city, 3 by time
            // zone, as implemented in group_geolocation.
            mode_summary_geolocation = 0;
			summary_geolocation();
        }
		private void radioButton2_CheckedChanged(object sender, System.EventArgs e) {
            mode_summary_geolocation = 1;
			summary_geolocation();
        }
		private void radioButton3_CheckedChanged(object sender, System.EventArgs e) {
			mode_summary_geolocation = 2;
			summary_geolocation();
		}
		private void radioButton4_CheckedChanged(object sender, System.EventArgs e) {
			mode_summary_geolocation = 3;
			summary_geolocation();
		}

        //Sammelt die zusten Daten aus der Geolocation CSV Datei.
		private void group_geolocation(ref DataTable geo_summary,int group_mode) {
			// Works in two passes. First geo gets one row per file row with a grouping key, the
			// Type and the coordinates. Then the rows are sorted by that key and each run of equal
			// keys is counted into one geo_summary row.
			DataTable geo = new DataTable();
			geo.Columns.Add("Location");
			geo.Columns.Add("Location Short");
			geo.Columns.Add("Type",System.Type.GetType("System.Int32"));
			geo.Columns.Add( "Longitude",System.Type.GetType("System.Double"));
			geo.Columns.Add( "Latitude",System.Type.GetType("System.Double"));
			// The caller's reference is always replaced by a new table, so callers can pass null.
			geo_summary = new DataTable();
			geo_summary.Columns.Add("Location");
			geo_summary.Columns.Add("Location Short");
			geo_summary.Columns.Add("Opened",System.Type.GetType("System.Int32"));
			geo_summary.Columns.Add("Clicked",System.Type.GetType("System.Int32"));
			geo_summary.Columns.Add("Sum",System.Type.GetType("System.Int32"));
			geo_summary.Columns.Add( "Longitude",System.Type.GetType("System.Double"));
			geo_summary.Columns.Add( "Latitude",System.Type.GetType("System.Double"));
			DataRow dr = null, drs = null;
			// No order is given here, unlike display_geolocationdata, because the rows are sorted
			// by Location after they are read.
			DataSourceCSV geolocation = new DataSourceCSV();
			geolocation.aux1 = "Delimited(;)";
			geolocation.source = this.geolocation_path;
			geolocation.open_source();
			geolocation.select_table();
			geolocation.open_table();
			string country, region, city, timezone;
			for (int i = 0; i < geolocation.dataset.Tables[0].Rows.Count; i++) {
				dr = geo.NewRow();
				try {
					// Each text column is read on its own. A missing column gives "", which is
					// turned into "Unknown" below so that it still forms a group.
					country = geolocation.dataset.Tables[0].Rows[i]["Country"].ToString();
				}	
				catch {
					country = "";
				}
				try {
					region = geolocation.dataset.Tables[0].Rows[i]["Region"].ToString();
				}	
				catch {
					region = "";
				}
				try {
					city = geolocation.dataset.Tables[0].Rows[i]["City"].ToString();
				}	
				catch {
					city = "";
				}
				try {
					timezone = geolocation.dataset.Tables[0].Rows[i]["Timezone"].ToString();
				}	
				catch {
					timezone = "";
				}
				try {
                    // A missing coordinate column stores 0, which places such rows at latitude 0,
                    // longitude 0.
                    dr["Longitude"] = geolocation.dataset.Tables[0].Rows[i]["Longitude"];
				} catch {
					dr["Longitude"] = 0;
				}
				try {
					dr["Latitude"] = geolocation.dataset.Tables[0].Rows[i]["Latitude"];
				} catch {
					dr["Latitude"] = 0;
				}
				if (country == "") {
					country = "Unknown";
				}
				if (region == "") {
					region = "Unknown";
				}
				if (city == "") {
					city = "Unknown";
				}
				if (timezone == "") {
					timezone = "Unknown";
				}
				// Example: Country "Germany" and Region "Bavaria" in mode 1 give Location
				// "Germany/Bavaria" and Location Short "Bavaria". Because the country is part of
				// Location, regions or cities with the same name in different countries stay
				// separate. A mode outside 0 to 3 leaves both key columns unset.
				switch (group_mode) {
					case 0://raw
						dr["Location"] = country;
						dr["Location Short"] = country;
						break;
					case 1://country+region
						dr["Location"] = country+"/"+region;
						dr["Location Short"] = region;
						break;
					case 2://country+city
						dr["Location"] = country+"/"+city;
                        dr["Location Short"] = city;
						break;
					case 3://Timezone
                        dr["Location"] = timezone;
						dr["Location Short"] = timezone;
						break;
				}
				dr["Type"] = geolocation.dataset.Tables[0].Rows[i]["Type"];
				geo.Rows.Add(dr);
			}
			// An empty filter returns every row, sorted by Location, so equal keys are adjacent.
			// The run counting below depends on that.
			DataRow[] rows = geo.Select("","Location");
			drs = geo_summary.NewRow();
			int opened = 0, clicked = 0;
			// Starts the first group from the first sorted row. An unreadable Type defaults to 1
			// and counts as an open. A value other than 0 or 1 leaves both counts at 0.
			if (rows.Length > 0) {			
                drs["Location"] = rows[0]["Location"];
				drs["Location Short"] = rows[0]["Location Short"];
               int type = 1;
                try {
                    type = Convert.ToInt32(rows[0]["Type"]);
                } catch { }
                switch (type) {
					case 0:
						clicked = 1; opened = 0;
						break;
					case 1:
						opened = 1; clicked = 0;
						break;
				}
				drs["Opened"] = opened;
				drs["Clicked"] = clicked;
				drs["Sum"] = clicked + opened;
				// Every group takes its latitude and longitude from its first row in sorted order,
				// not from an average.
				drs["Latitude"] = rows[0]["Latitude"];
				drs["Longitude"] = rows[0]["Longitude"];
			}
			// Compares each row with the next one. An equal key adds to the running counts of drs.
			// A new key stores the finished drs and starts a new row from rows[i+1], its Type read
			// as for the first group. Example: keys
			// A(open), A(click), B(open). At i=0 the keys match, so A becomes opened 1, clicked 1,
			// sum 2. At i=1 the key changes, so A is added and B starts with opened 1. B is added
			// after the loop.
			for (int i = 0; i < rows.Length-1; i++) {
				if (rows[i]["Location"].ToString() == rows[i+1]["Location"].ToString()) {
					int type = 1;
                    try {
                        type = Convert.ToInt32(rows[i+1]["Type"]);
                    } catch { }
                    switch (type) {
						case 0:
							clicked++;
							break;
						case 1:
							opened++;
							break;
					}
					drs["Clicked"] = clicked;
					drs["Opened"] = opened;
					drs["Sum"] = opened + clicked;
				}
				else {
                    try {
                        geo_summary.Rows.Add(drs);
                        drs = geo_summary.NewRow();
                        drs["Location"] = rows[i + 1]["Location"];
                        drs["Location Short"] = rows[i + 1]["Location Short"];
                        drs["Latitude"] = rows[i + 1]["Latitude"];
                        drs["Longitude"] = rows[i + 1]["Longitude"];
                        int type = 1;
                        try {
                            type = Convert.ToInt32(rows[i + 1]["Type"]);
                        } catch { }
                        clicked = 0; opened = 0;
                        switch (type) {
                            case 0:
                                clicked = 1; opened = 0;
                                break;
                            case 1:
                                opened = 1; clicked = 0;
                                break;
                        }
                        drs["Clicked"] = clicked;
                        drs["Opened"] = opened;
                        drs["Sum"] = opened + clicked;
                    } catch { }
				}
			}
			// The last group is never added inside the loop, so it is added here. With no rows,
			// geo_summary stays empty.
			if (rows.Length > 0) {
				geo_summary.Rows.Add(drs);
			}
        }

        //Wird ausgeführt wenn die Anzeigemodus für geolocation verändert wird.
		private void radioButton6_CheckedChanged(object sender, System.EventArgs e) {
			// Radio buttons 6, 7 and 8 select map grouping by city, region and country. These are
			// modes 2, 1 and 0 of group_geolocation.
			group_mode_map = 2;
			this.display_worldmap();
        }
		private void radioButton7_CheckedChanged(object sender, System.EventArgs e) {
			group_mode_map = 1;
			this.display_worldmap();
        }
		private void radioButton8_CheckedChanged(object sender, System.EventArgs e) {
			group_mode_map = 0;
			this.display_worldmap();
        }

        //Wird ausgeführt wenn die Symbolgrösse auf der Karte verstellt wird. 
		private void trackBar1_Scroll(object sender, System.EventArgs e) {
			// The first space-separated token of each symbol's Name is the ratio Sum/max written
			// by display_worldmap. It is scaled by the slider and floored at 4 pixels. Example:
			// ratio 0.25 with slider 40 gives 10, and ratio 0.05 gives 2, which is raised to 4.
			// The number is written and parsed with the current culture, so the two stay
			// consistent.
			double size;
			int real_size;
			string[] p;
			foreach (Dundas.Maps.WinControl.Symbol s in mapControl1.Symbols) {
				p = StringUtil.str_to_strarray(s.Name," ");
				size = Convert.ToDouble(p[0]);
				real_size = Convert.ToInt32(trackBar1.Value*size);
				if (real_size < 4) {
					real_size = 4;
				}
				s.Height = real_size;
				s.Width = real_size;
			}
		}

        //Wird ausgeführt wenn die Geolocation Karte angezeigt werden muss. 
		private void display_worldmap() {
			// Old symbols are removed before the file check, so the map is left empty when there
			// is no geolocation file.
			this.mapControl1.Symbols.Clear();
			this.tableLayoutPanel14.Visible = true;
			if (!System.IO.File.Exists(geolocation_path)) {
				MyMessageBox.Show("Geolocation was not activated when the newsletter was sent.","Cannot display geolocation data.",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}
			ProgressLocal p = new ProgressLocal("Preparing Data.");
			DataTable geo_summary = null;
			group_geolocation(ref geo_summary,this.group_mode_map);
			//Maximum berechnen:
			int max = 0;
			for (int i = 0; i < geo_summary.Rows.Count; i++) {
				try {
					if (Convert.ToInt32(geo_summary.Rows[i]["Sum"]) > max) {
						max = Convert.ToInt32(geo_summary.Rows[i]["Sum"]);
					}
				}
				catch {

				}
			}
			double size;
			int real_size;
			for (int i = 0; i < geo_summary.Rows.Count; i++) {
				try {
					// The test uses Location Short, so in region or city mode a row such as
					// "Germany/Unknown" is hidden even though its country is known. checkBox2
					// shows these rows too.
					if ((geo_summary.Rows[i]["Location Short"].ToString() != "Unknown")||(this.checkBox2.Checked)) {
						Dundas.Maps.WinControl.Symbol symbol = new Dundas.Maps.WinControl.Symbol();
						symbol.ToolTip = "Location: "+geo_summary.Rows[i]["Location"].ToString()+"\nOpened Emails: "+geo_summary.Rows[i]["Opened"].ToString()+"\nVisited Webpages: "+geo_summary.Rows[i]["Clicked"].ToString()+"\nSum: "+geo_summary.Rows[i]["Sum"].ToString();
						symbol.MarkerStyle = Dundas.Maps.WinControl.MarkerStyle.Circle;
						// Example: Sum 3 with max 12 gives 0.25. For row 7 the name becomes "0.25
						// 7", and the row index makes each name distinct.
						size = Convert.ToDouble(geo_summary.Rows[i]["Sum"])/Convert.ToDouble(max);
						symbol.Name = size.ToString()+" "+i.ToString();
						if (this.checkBox1.Checked == true) {
							symbol.Text = geo_summary.Rows[i]["Location Short"].ToString();
						}
						real_size = Convert.ToInt32(this.trackBar1.Value*size);
						if (real_size < 4) {
							real_size = 4;
						}
						symbol.Height = real_size;
						symbol.Width = real_size;
						// Latitude goes to Y and longitude to X.
						symbol.Y = new Dundas.Maps.WinControl.MapCoordinate(Convert.ToDouble(geo_summary.Rows[i]["Latitude"]));
						symbol.X = new Dundas.Maps.WinControl.MapCoordinate(Convert.ToDouble(geo_summary.Rows[i]["Longitude"]));
						// The red markers are semi-transparent (alpha 150), so overlapping markers
						// stay visible.
						symbol.Color = Color.FromArgb(150,255,0,0);
						this.mapControl1.Symbols.Add(symbol);
					}
				}
				catch {

				}
			}
			p.end();
		}
		private void button17_Click(object sender, System.EventArgs e) {
			// Exports the geolocation summary grid as it is currently grouped and sorted.
			Global.export_table(ref this.dataGridView6);
		}
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e) {
			// Both check boxes rebuild the map completely, which rereads and regroups the file.
			display_worldmap();
		}
		private void checkBox2_CheckedChanged(object sender, System.EventArgs e) {
			display_worldmap();
		}

		//Wird ausgeführt wenn auf der Menubar die Hilfe->Über geklickt wird.
		private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e) {
			Global.about();
		}
        private void onlineDocumentationToolStripMenuItem_Click(object sender, EventArgs e) {
            Global.online_documentation();
        }

        //Wird ausgeführt wenn auf Export Datatable geklickt wird um das Datatable zu exportieren.
		private void button_export_datatable_Click(object sender, System.EventArgs e) {
			// Exports the general data grid used by the non-geolocation views.
			Global.export_table(ref this.datagridview);
        }
        //Wird ausgeführt um Emails anzusenden.
		private void button_minevan_Click(object sender, System.EventArgs e) {
			send_email_to_list(ref this.datagridview);
        }
        //Wird ausgeführt wenn die Suchfunktion gestartet wird.
		private void button_search_Click(object sender, System.EventArgs e) {
			open_search(ref this.datagridview);
        }

		private void datagridview_ColumnHeaderMouseClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e) {
			mark_cells();
        }

        private void datagridview_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            // Only clicks in a link column react. The first cell of the row is read as a job
            // number and compared with the nr of each entry in jobinfos.
            if (datagridview.Columns[e.ColumnIndex] is DataGridViewLinkColumn) {
                try {
                    int nr = 0;
                    nr = Convert.ToInt32(datagridview.Rows[e.RowIndex].Cells[0].Value);
                    foreach (JobInfo ji in this.jobinfos) {
                        if (ji.nr == nr) {
                            // A matching job is shown in the email view. Virtual mode is turned
                            // off, the grid is deselected and the tree selection is cleared. If
                            // several entries share the number, each is shown in turn and the last
                            // one remains. Errors are ignored, so a bad cell value does nothing.
                            this.jobinfo_display_email = ji;
                            datagridview.VirtualMode = false;
                            display_email();
                            resize_display_email();
                            deselect();
                            if (treeView1.SelectedNode != null) {
                                treeView1.SelectedNode = null;
                            }
                        }
                    }
                }
                catch { }
            }
        }

        private void button5_Click(object sender, EventArgs e) {
            // Returns from the email view to the data grid.
            tablelayout_email.Visible = false;
            datagridview.Visible = true;
        }

        /// <summary>
        /// Wird ausgeführt, wenn ein im Treeview ein anderer Node angewählt wird. Ändert die angezeigten Daten.
        /// </summary>
        private void update_controls() {
            // Does nothing without a selected tree node. Otherwise it hides every panel and closes
            // the search, then calls the method named by the node's Name, and that method makes
            // its own panel visible again.
            if (treeView1.SelectedNode == null) {
                return;
            }
            ProgressLocal p = new ProgressLocal("Preparing Data.");
            tablelayout_email.Visible = false;
            this.tablelayout_display_datatable.Visible = false;
            label49.Visible = false;
            this.sendreportgraph.Visible = false;
            OpenClickTableLayout.Visible = false;
            tablelayout_email.Visible = false;
            tableLayoutPanel10.Visible = false;
            tableLayoutPanel13.Visible = false;
            tableLayoutPanel14.Visible = false;
            tablelayout_graphics.Visible = false;
            tablelayout_column_chart.Visible = false;
            groupBox9.Visible = false;
            tableLayoutPanel23.Visible = false;
            this.close_search();
            switch (treeView1.SelectedNode.Name) {
                case "Summary":
                    display_summary();
                    break;
                case "Graph (Pie Chart) Sendreport":
                    display_delivery_report_graph();
                    break;
                case "Graph (Top 5 Domains) Sendreport":
                    display_sendreporttop5();
                    break;
                case "Summary Sendreport":
                    display_delivery_report_summary();
                    break;
                // The number passed selects which delivery results are listed: -1 all, -2 all
                // errors, and the other codes as written beside each node name.
                case "Data (all) Sendreport":
                    display_sendreportdata(-1);
                    break;
                case "Data (Successful) Sendreport":
                    display_sendreportdata(0);
                    break;
                case "Data (User Unknown) Sendreport":
                    display_sendreportdata(3);
                    break;
                case "Data (Host Unknown) Sendreport":
                    display_sendreportdata(2);
                    break;
                case "Data (Relaying Denied) Sendreport":
                    display_sendreportdata(4);
                    break;
                case "Data (Mailbox Full) Sendreport":
                    display_sendreportdata(1);
                    break;
                case "Data (Other Errors) Sendreport":
                    display_sendreportdata(5);
                    break;
                case "Data (Unsubscribed) Sendreport":
                    display_sendreportdata(6);
                    break;
                case "Data (Permanent Errors) Sendreport":
                    display_sendreportdata(8);
                    break;
                case "Data (Duplicates) Sendreport":
                    display_sendreportdata(9);
                    break;
                case "Data (DoNotSend) Sendreport":
                    display_sendreportdata(10);
                    break;
                case "Data (All Errors) Sendreport":
                    display_sendreportdata(-2);
                    break;
                // Both histogram nodes, the open one and the click one, call the same method, as
                // do the two summation nodes further down.
                case "Graph (Histogram) Open":
                    display_openclickgraph();
                    break;
                case "Data (Top Webpages)":
                    display_clickedlinks();
                    break;
                case "Graph (Summation) Open":
                    // The progress window is passed by ref to this method only.
                    display_openclicksummationgraph(ref p);
                    break;
                case "Graph (Open Rate)":
                    display_openrategraph();
                    break;
                case "Graph (Click Rate)":
                    display_clickrategraph();
                    break;
                case "Data Unsub":
                    display_unsubdata();
                    break;
                case "Data Forward":
                    display_forwarddata();
                    break;
                case "Summary Forward":
                    display_forwardsummary();
                    break;
                case "Graph (Forwarding Rate) Forward":
                    display_forwardgraph();
                    break;
                case "Summary Unsub":
                    display_unsubsummary();
                    break;
                case "Graph (Unsubscribe Rate) Unsub":
                    display_unsubscriptiongraph();
                    break;
                case "Summary Spam":
                    display_spamsummary();
                    break;
                case "Data Spam":
                    display_spamdata();
                    break;
                case "Graph (Complaint Rate) Spam":
                    display_spamgraph();
                    break;
                case "Data Open":
                    display_openreportdata();
                    break;                
                case "Graph (Histogram) Click":
                    display_openclickgraph();
                    break;
                case "Graph (Summation) Click":
                    display_openclicksummationgraph(ref p);
                    break;
                case "Data Click":
                    display_clickreportdata("");
                    break;
                case "Summary Click":
                    display_clicksummary();
                    break;
                case "Summary Open":
                    display_opensummary();
                    break;

                case "Summary Geolocation":
                    this.summary_geolocation();
                    break;
                case "Data Geolocation":
                    this.display_geolocationdata();
                    break;
                case "World Map Geolocation":
                    this.display_worldmap();
                    break;
                default:
                    // A node name not listed here shows label49 and no data.
                    label49.Visible = true;
                    break;
            }
            // Closes the progress window after any branch, including the geolocation ones that
            // open their own.
            p.end();
        }

        //Graph exportieren
        private void button8_Click(object sender, System.EventArgs e) {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Bitmap (*.bmp)|*.bmp|JPEG (*.jpg)|*.jpg|EMF (*.emf)|*.emf|PNG (*.png)|*.png|GIF (*.gif)|*.gif|TIFF (*.tif)|*.tif";
            // FilterIndex starts at 1, so 2 preselects JPEG.
            sfd.FilterIndex = 2;
            sfd.RestoreDirectory = true;
            if (sfd.ShowDialog() == DialogResult.OK) {
                ChartImageFormat format = ChartImageFormat.Bmp;
                // The format comes from a case-sensitive check of the file name's ending. A name
                // that matches no listed ending is saved as BMP.
                if (sfd.FileName.EndsWith("bmp")) {
                    format = ChartImageFormat.Bmp;
                }
                else if (sfd.FileName.EndsWith("jpg")) {
                    format = ChartImageFormat.Jpeg;
                }
                else if (sfd.FileName.EndsWith("emf")) {
                    format = ChartImageFormat.Emf;
                }
                else if (sfd.FileName.EndsWith("gif")) {
                    format = ChartImageFormat.Gif;
                }
                else if (sfd.FileName.EndsWith("png")) {
                    format = ChartImageFormat.Png;
                }
                else if (sfd.FileName.EndsWith("tif")) {
                    format = ChartImageFormat.Tiff;
                }
                // Every chart whose panel is visible is written to the chosen file.
                // sendreportgraph is checked through its own visibility rather than a panel.
                if (this.tableLayoutPanel10.Visible) {
                    this.chart1.SaveAsImage(sfd.FileName, format);
                }
                if (this.tablelayout_column_chart.Visible) {
                    this.column_chart.SaveAsImage(sfd.FileName, format);
                }
                if (this.OpenClickTableLayout.Visible) {
                    this.openclickgraph.SaveAsImage(sfd.FileName, format);
                }
                if (this.tableLayoutPanel23.Visible) {
                    this.chart4.SaveAsImage(sfd.FileName, format);
                }
                if (this.sendreportgraph.Visible) {
                    this.sendreportgraph.SaveAsImage(sfd.FileName, format);
                }
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Disposes the designer's component container only when called with disposing true,
            // then lets the base form release the rest.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
	}
}

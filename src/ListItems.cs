/*
 * Turns stored configuration entries into list item objects. Each lookup re-reads either the local
 * or the network configuration and fetches the string stored under a key. That string is offered
 * to four prototype item types in turn, and the first one that accepts it is returned.
 */
using System.Collections.Generic;

public class ListItems
{
   private ListItem[] listitems;
   private int count = 4;
   /// <summary>
   /// Chooses LocalConfig over NetConfig on the next read; set it before calling FromKey or
   /// get_all.
   /// </summary>
   public bool local;
   private Config config;

   public void init()
   {
      listitems = new ListItem[count];
      listitems[0] = new ScheduledTask();
      listitems[1] = new SavedEmail();
      listitems[2] = new UserList();
      listitems[3] = new LocalScheduledTask();
   }

   public ListItems()
   {
      init();
   }

   public ListItem FromKey(string key)
   {
      try
      {
         update_config();

         string value="";

         // A missing key, or any exception while reading or parsing, yields null instead of
         // throwing.
         if (config.get(key, ref value))
         {
            return FromString(key, value);
         }
         else
            return null;

      }
      catch
      {
         return null;
      }
   }


   private void update_config()
   {
      if (local)
      {
         config = new LocalConfig();
      }
      else
      {
         config = new NetConfig();
      }

      config.read(false);
   }

   public List<ListItem> get_all(string prefix)
   {
      List<ListItem> items = new List<ListItem>();

      try
      {
         update_config();

         string value="";

         // Keys are numbered from zero, e.g. prefix "job" gives job0, job1 and so on. The scan
         // stops at the first missing number, so a gap hides all later items, while an entry no
         // type accepts is only skipped.
         for (int i=0; i<ListItem.MaxItems; i++)
         {
            string key = prefix + i.ToString();

            if (!config.get(key, ref value))
            {
               break;
            }

            ListItem li = FromKey(key);

            if (li != null)
            {
               items.Add(li);
            }
         }

      }
      catch
      {
      }

      return items;
   }

   public ListItem FromString(string key, string str)
   {
      // Rebuilding the prototypes makes each call return a new object, so items returned earlier
      // are not overwritten by later parses. The order set in init decides which type wins when
      // several accept a string.
      init();

      for (int i=0; i<count; i++)
      {
         if (listitems[i].FromString(key,str))
         {
            return listitems[i];
         }
      }

      return null;
   }
}

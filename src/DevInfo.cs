/*
 * Plain record of one device's state: two integer counters, the last connection time and the last
 * file name.
 */
using System;
using System.Data.Sql;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.Linq;

namespace DevServerApp {
  public class DevInfo {

    public int KlenNum {get; set;}

    public int BonNumDownloadedTo {get; set;}

    public DateTime LastConnection {get; set;}

    public string LastFName {get; set;}
  }
}

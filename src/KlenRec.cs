/*
 * Plain record with settable properties for one entry: numeric-looking identifiers stored as
 * strings, a one-character Mark, a timestamp, three decimal amounts (Sum, Discount, Extra), and
 * ticket, start and end station text.
 */
using System;
using System.Data.Sql;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.Linq;

namespace DevServerApp {
  public class KlenRec {
    public int ID {get; set;}

    public string SnNum {get; set;}

    public string FPNum {get; set;}

    public string KlenNum {get; set;}

    public string BonNum {get; set;}

    public char Mark {get; set;}

    public DateTime Date {get; set;}

    public string RepZNum {get; set;}

    public decimal Sum {get; set;}

    public decimal Discount {get; set;}

    public decimal Extra {get; set;}

    public string TicketNum {get; set;}

    public string StartStation {get; set;}

    public string EndStation {get; set;}

    public string DocNum {get; set;}
  }
}

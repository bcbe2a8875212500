// Stand-in for the cloud-spreadsheet service: a sheet is read from sheets/<sheet>.csv beside the program.
using System;
using System.Globalization;
using System.IO;
using System.Linq;

public static class LANRIDORCloud
{
    // The first row names the fields of T; each further row is one T.
    public static T[] ReadSheet<T>(string spreadsheetId, string sheet) where T : new()
    {
        var rows = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "sheets", sheet + ".csv")).Select(l => l.Split(',')).ToArray();
        return rows.Skip(1).Select(r =>
        {
            var item = new T();
            for (int i = 0; i < r.Length; i++)
            {
                var f = typeof(T).GetField(rows[0][i]);
                f.SetValue(item, Convert.ChangeType(r[i], f.FieldType, CultureInfo.InvariantCulture));
            }
            return item;
        }).ToArray();
    }
}

/*
 * Saves value rows through FileIOXml and reads them back with XmlSerializer, as the File menu's
 * Save and Open would. It then plots the read rows as the value window does, checking that row
 * types, tangents and end points survive and that the curve runs from the first row to the last.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using FileHelper;
using PathPlanning;
using PathValue;
using XnaGeometry;
using Xunit;

public class PathValueTests
{
    /// <summary>
    /// Saves through FileIOXml to a known file, as the File menu's Save does, and reads it back.
    /// </summary>
    public static T SavedAndRead<T>(T data)
    {
        // The file name is set before Save, and the read below opens that same path; Save must
        // report true first.
        var fileIO = new FileIOXml<T> { fileName = Path.GetTempFileName() };
        Assert.True(fileIO.Save(ref data));
        T read;
        using (var reader = new StreamReader(fileIO.fileName))
        {
            // The file is read with a serializer for the same type T, and the using block closes
            // the reader before the file is deleted.
            read = (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }
        File.Delete(fileIO.fileName);
        return read;
    }

    [Fact]
    public void SavedValueRowsOpenAndPlotFromTheFirstRowToTheLast()
    {
        var data = new ValueData
        {
            rows = new ObservableCollection<PositionTangentRow1>
            {
                new PositionTangentRow1 { PositionIndependant = -1, PositionValue = 0.5 },
                new PositionTangentRow1 { rowType = RowType.PositionTangent1, PositionIndependant = 0.5, PositionValue = 2, TangentValue = -1 },
                new PositionTangentRow1 { PositionIndependant = 3, PositionValue = 1 },
            }
        };

        List<PositionTangentRow1> rows = SavedAndRead(data).rows.ToList();

        Assert.Equal(3, rows.Count);
        Assert.Equal(RowType.PositionTangent1, rows[1].rowType);
        Assert.Equal(-1, rows[1].TangentValue);
        Assert.Equal(3, rows[2].PositionIndependant);

        // As MainWindow.CalculatePoints plots 500 segments.
        Curve1 curve = Curve1.Create(rows);
        List<double> independants, values;
        // 501 points span the independants from -1 to 3. The values at the ends match the first
        // and last rows, 0.5 and 1.
        InterpolateIndependant.Interpolate(rows.Select(x => x.PositionIndependant).ToList(), 501, curve.segments, MathHelper.Hermite, out independants, out values);
        Assert.Equal(501, values.Count);
        Assert.Equal(-1, independants[0]);
        Assert.Equal(3, independants[500]);
        Assert.Equal(0.5, values[0], 9);
        Assert.Equal(1, values[500], 9);
    }
}

/*
 * This window lets the user edit a table of 3D path rows plus two value curves (velocity and
 * angular position), then animates a plane along the result in a 3D viewport. Grid edits, the
 * up/down buttons, option changes and the Apply events from the two curve windows all end in
 * Apply. Apply interpolates the rows with Hermite splines and builds a FullCurve3 from the
 * velocity samples and mass. It rescales that curve to the time typed in the options, creates the
 * position and rotation animators, and redraws the scene. Each rendered frame then reads both
 * animators to place the plane. Save, Open and the exports share the grid rows, the value lists,
 * fullCurveSpace and the curve windows, which are created lazily and replaced on New and Open.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;
using System.Windows.Shapes;
using FileHelper;
using Microsoft.VisualBasic;
using PathPlanning;
using WpfWorlds;
using XnaGeometry;

namespace PathAnimationSpace
{
  /// <summary>
  /// Interaction logic for MainWindow.xaml
  /// </summary>
  public partial class MainWindow : Window
  {
    public MainWindow()
    {
      // These fields are set before InitializeComponent, and the default bell and rise curves fill
      // the four value lists, so Apply has curve data before either curve window is ever opened.
      totalInterpolatedSegments = 100;
      diameter = .1;
      mass = 1;
      fileIO = new FileIOXml<AnimationSpaceData>();

      InitializeComponent();
      // The up/down buttons read and write whichever grid cell is selected, through the two
      // handlers below.
      upDownButtons1.SetValue     += upDownButtons1_SetValue;
      upDownButtons1.GetValue     += upDownButtons1_GetValue;
      planningGrid1.dataGrid.SelectionUnit = DataGridSelectionUnit.Cell;
      planningGrid1.dataGrid.SelectionMode = DataGridSelectionMode.Single;
      planningGrid1.dataGrid.KeyUp += dataGrid_KeyUp;
      // Rendering runs once per frame and moves the plane from the animators built by Apply.
      wpfControl1.Rendering       += wpfControl1_Rendering;
      fullCurveOptions.VerticalAlignment = System.Windows.VerticalAlignment.Top;
      LeftPaneWidth = 300;
      fullCurveOptions.Changed    += fullCurveOptions_Changed;
      fullCurveOptions.ValueCurve += fullCurveOptions_ValueCurve;
      fullCurveOptions.AngularValueCurve += fullCurveOptions_AngularValueCurve;
      Closing += MainWindow_Closing;
      Curve1.CreateDefaultBellCurve(out valueIndependants, out valueValues);
      Curve1.CreateDefaultRiseCurve(out angularValueIndependants, out angularValueValues);
      fileIO.SetFilters("Path Planner File", "ppf");
    }
    /// <summary>
    /// Number of samples each curve window produces when its Apply event fires (100 here).
    /// </summary>
    public int totalInterpolatedSegments;
    public double diameter;
    /// <summary>
    /// Both curve windows stay null until first requested or until New or Open replaces them.
    /// </summary>
    public PathValue.MainWindow mainValueWindow;
    public PathValue.MainWindow mainAngularValueWindow;
    /// <summary>
    /// Sampled velocity curve: parameters and values passed to FullCurve3.BuildFullCurve; at least
    /// two samples are needed for the plane and force/velocity rays to be drawn.
    /// </summary>
    public List<double> valueIndependants;
    public List<double> valueValues;
    /// <summary>
    /// Sampled angular curve: the parameters are stretched to the path's duration and the values
    /// drive InterpolateRotation.
    /// </summary>
    public List<double> angularValueIndependants;
    public List<double> angularValueValues;
    /// <summary>
    /// Mass enters both BuildFullCurve and ReScaleByTime.
    /// </summary>
    public double mass;
    private FileIOXml<AnimationSpaceData> fileIO;
    /// <summary>
    /// Last curve built by Apply, resampled at 0.1 time spacing; null means no path exists, which
    /// the exports check.
    /// </summary>
    public FullCurve3 fullCurveSpace;

    private void fullCurveOptions_AngularValueCurve()
    {
      if (mainAngularValueWindow == null)
      {
        mainAngularValueWindow = new PathValue.MainWindow();
        mainAngularValueWindow.ApplyEvent += mainAngularValueWindow_ApplyEvent;
      }
      // Show on a window that has already been closed throws, so the catch builds and wires a
      // fresh window instead; the title is set on whichever window ends up shown.
      try
      {
        mainAngularValueWindow.Show();
      }
      catch
      {
        mainAngularValueWindow = new PathValue.MainWindow();
        mainAngularValueWindow.ApplyEvent += mainAngularValueWindow_ApplyEvent;
        mainAngularValueWindow.Show();
      }
      mainAngularValueWindow.Title = "Angular Position Curve";
    }

    private void mainAngularValueWindow_ApplyEvent()
    {
      // Replaces both angular lists with totalInterpolatedSegments samples of the edited curve,
      // then rebuilds everything with them.
      mainAngularValueWindow.CalculatePoints(totalInterpolatedSegments, out angularValueIndependants, out angularValueValues);
      Apply();
    }

    private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Each Close is caught separately, so a window that was never created (null) or already
      // closed does not stop the other from closing.
      try
      {
        mainValueWindow.Close();
      }
      catch
      {
      }
      try
      {
        mainAngularValueWindow.Close();
      }
      catch
      {
      }
    }
    private void fullCurveOptions_ValueCurve()
    {
      if (mainValueWindow == null)
      {
        mainValueWindow = new PathValue.MainWindow();
        mainValueWindow.ApplyEvent += mainValueWindow_ApplyEvent;
      }
      // Same recovery as the angular window: a closed window cannot be shown again, so a new one
      // replaces it.
      try
      {
        mainValueWindow.Show();
      }
      catch
      {
        mainValueWindow = new PathValue.MainWindow();
        mainValueWindow.ApplyEvent += mainValueWindow_ApplyEvent;
        mainValueWindow.Show();
      }
      mainValueWindow.Title = "Velocity Curve";
    }
    private void mainValueWindow_ApplyEvent()
    {
      // Replaces both velocity lists with fresh samples, then rebuilds the path with them.
      mainValueWindow.CalculatePoints(totalInterpolatedSegments, out valueIndependants, out valueValues);
      Apply();
    }
    private void fullCurveOptions_Changed()
    {
      Apply();
    }
    private void wpfControl1_Rendering()
    {
      // Nothing is animated until Apply has built the animators.
      if (animator == null)
        return;
      Vector3 position = animator.GetPosition();
      airPlane.Transform = new TranslateTransform3D(Vector3DExtensions.XnaGeometryVectorToVector3D(position));
      XnaGeometry.Quaternion attitude = angularAnimator.GetPosition();
      // Apply assigns angularAnimator in the same pass as animator, so attitude is read from the
      // matching rotation animation.
      XnaGeometry.Matrix rotation = XnaGeometry.Matrix.CreateFromQuaternion(attitude);
      XnaGeometry.Matrix translation = XnaGeometry.Matrix.CreateTranslation(position);
      // With XNA's row-vector order this rotates the plane about its own origin first and then
      // moves it to the path position.
      XnaGeometry.Matrix resultingMatrix = rotation * translation;
      Matrix3D       converted      = Converters.XnaGeometryMatrixToMatrix(resultingMatrix);
      airPlane.Transform = new MatrixTransform3D(converted);
    }
    /// <summary>
    /// Produces the plane's position over time from the 0.02-spaced resampling made in Apply.
    /// </summary>
    public AnimatePosition3 animator;
    public AnimateRotation angularAnimator;
    /// <summary>
    /// Replaced only when Apply draws the plane, which needs at least two velocity samples.
    /// </summary>
    public Model3D airPlane;
    private void dataGrid_KeyUp(object sender, KeyEventArgs e)
    {
      // Return commits the grid edits into a rebuild, then moves focus off the grid to
      // btnCatchFocus.
      if (e.Key == Key.Return)
      {
        Apply();
        btnCatchFocus.Focus();
      }
    }

    private void btnApply_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      Apply();
    }
    public void Apply()
    {
      // With no rows the viewport is emptied and the method stops; animator and angularAnimator
      // keep whatever they held before, and fullCurveSpace is cleared so the exports ask for a path.
      if (planningGrid1.rows.Count == 0)
      {
        Model3DGroup modelsEmpty = new Model3DGroup();
        wpfControl1.ResetViewport(modelsEmpty);
        fullCurveSpace = null;
        return;
      }
      // This local shadows the diameter field; it sets the cone thickness of every ray model drawn
      // here.
      double diameter = .1;
      int numberOfSegments = 500;
      List<PositionTangentRow3> rowsRequiredFormat = PositionTangentYawPitchRollRow.PositionTangentRows(planningGrid1.rows.ToList());    
      Curve3 curve = new Curve3(rowsRequiredFormat);
      // 500 Hermite segments give the dense point list that both the drawn path and the full curve
      // are built from.
      List<Vector3>    interpolated = curve.Interpolate(numberOfSegments, Vector3.Hermite);
      List<XnaGeometry.Ray>     rays         = SpacePathGraphics.VectorsToRays(interpolated);
      // The plain path cones are shown only when the velocity curve has fewer than two samples;
      // otherwise they are cleared below.
      Model3D          model          = SpacePathGraphics.RaysToCones(diameter, rays);
      Model3DGroup models = new Model3DGroup();
      models.Children.Add(model);
      // Build Parametric Curve.

      fullCurveSpace = new FullCurve3();
      fullCurveSpace.BuildFullCurve(interpolated, valueIndependants, valueValues, mass);
      // Time stamps the gridded positions.
      string timeString = fullCurveOptions.txtTime.Text;
      double time = 0;
      // TryParse already yields 0 on failure, so an unreadable time box always means a time of 0.
      if (!double.TryParse(timeString, out time))
      {
        time = 0;
      }
      fullCurveSpace = FullCurve3.ReScaleByTime(fullCurveSpace, time, mass);
      // Now, build a distinct positional interpolation.
      fullCurveSpace = FullCurve3.ReInterpolateByTime(fullCurveSpace, .02);
      animator = new AnimatePosition3(fullCurveSpace.positions, fullCurveSpace.times);
      // Now, return it to the original interpolation.
      fullCurveSpace = FullCurve3.ReInterpolateByTime(fullCurveSpace, .1);

      // Duration of the rescaled path, e.g. times running 0 to 8 give 8; the angular parameters
      // are stretched to this length so the rotation ends when the motion does.
      double totalTime = fullCurveSpace.times[fullCurveSpace.times.Count - 1]
                         - fullCurveSpace.times[0];
      // Now, interpolate the angle.
      List<XnaGeometry.Quaternion> angles = InterpolateRotation.Interpolate(angularValueIndependants, angularValueValues, planningGrid1.rows.ToList());
      List<double> angularTimes = ReInterpolations.ScaleIndependantsToLength(angularValueIndependants, totalTime);
      angularAnimator = new AnimateRotation(angles, angularTimes);
      // With at least two velocity samples the path cones are swapped for the plane plus whichever
      // ray sets the options tick.
      if (valueIndependants.Count >= 2)
      {
        models.Children.Clear();

        airPlane = YawPitchRollPlane.CreatePlane();

        models.Children.Add(airPlane);
        if (fullCurveOptions.Position)
        {
          // Position rays join consecutive curve points, using Vector3.Subtract to get each step.
          List<Ray<Vector3>> positionRays = fullCurveSpace.BuildPositionRays(Vector3.Subtract);
          Model3D positionModel = SpacePathGraphics.RaysToCones(diameter, positionRays);
          models.Children.Add(positionModel);
        }
        if (fullCurveOptions.Velocity)
        {
          List<Ray<Vector3>> velocityRays = fullCurveSpace.BuildVelocityRays();
          Model3D velocityModel = SpacePathGraphics.RaysToCones(diameter, velocityRays);
          models.Children.Add(velocityModel);
        }
        if (fullCurveOptions.Acceleration)
        {
          List<Ray<Vector3>> accelerationRays = fullCurveSpace.BuildAccelerationRays();
          Model3D accelerationModel = SpacePathGraphics.RaysToCones(diameter, accelerationRays);
          models.Children.Add(accelerationModel);
        }
        if (fullCurveOptions.Force)
        {
          List<Ray<Vector3>> forceRays = fullCurveSpace.BuildForceRays();
          Model3D forceModel = SpacePathGraphics.RaysToCones(diameter, forceRays);
          models.Children.Add(forceModel);
        }
      }
      // The viewport is rebuilt from scratch with the new group on every Apply.
      wpfControl1.ResetViewport(models);
    }
    
    public GridSpaceAttitude PlanningGrid
    {
      get { return planningGrid1; }
    }

    double upDownButtons1_GetValue()
    {
      // Both value handlers need a selected cell of a row; with none, or only a cell of the
      // new-row placeholder, there is nothing to nudge. Single-cell selection makes
      // SelectedCells[0] the only one.
      if (planningGrid1.dataGrid.SelectedCells.Count == 0 || !(planningGrid1.dataGrid.SelectedCells[0].Item is PositionTangentYawPitchRollRow))
      {
        return 0;
      }
      // The column index selects which field of the row GetValue reads, so column order and row
      // field order must agree.
      int              i    = planningGrid1.dataGrid.Columns.IndexOf(planningGrid1.dataGrid.SelectedCells[0].Column);
      PositionTangentYawPitchRollRow row  = (PositionTangentYawPitchRollRow)planningGrid1.dataGrid.SelectedCells[0].Item;

      double value = row.GetValue(i);
      return value;
    }

    void upDownButtons1_SetValue(double obj)
    {
      if (planningGrid1.dataGrid.SelectedCells.Count == 0 || !(planningGrid1.dataGrid.SelectedCells[0].Item is PositionTangentYawPitchRollRow))
      {
        return;
      }
      int              i    = planningGrid1.dataGrid.Columns.IndexOf(planningGrid1.dataGrid.SelectedCells[0].Column);
      PositionTangentYawPitchRollRow row  = (PositionTangentYawPitchRollRow)planningGrid1.dataGrid.SelectedCells[0].Item;
      // Writes the nudged value into the row and rebuilds at once, so the view follows each button
      // press.
      row.SetValue(i, obj);
      Apply();
    }

    public string QuaternionsAsString()
    {
      // Requires Apply to have built angularAnimator; the exports only call this after finding
      // fullCurveSpace set, which Apply assigns in the same pass.
      List<XnaGeometry.Quaternion> rotations = angularAnimator.positions;
      List<double> times = angularAnimator.times;
      List<string> rowsAsStrings = new List<string>();
      for (int i = 0; i < rotations.Count; i++)
      {
        // A point is the decimal mark whatever the culture, so commas only divide fields.
        string row = rotations[i].W.ToString(CultureInfo.InvariantCulture) + "," + rotations[i].X.ToString(CultureInfo.InvariantCulture)
          + "," + rotations[i].Y.ToString(CultureInfo.InvariantCulture) + "," + rotations[i].Z.ToString(CultureInfo.InvariantCulture)
          + "," + times[i].ToString(CultureInfo.InvariantCulture);
        rowsAsStrings.Add(row);
      }
      string complete = string.Join(Environment.NewLine, rowsAsStrings.ToArray());
      // Two blank lines and a header row set this block apart when it is appended after the curve
      // export.
      complete =  Environment.NewLine+Environment.NewLine+"W,X,Y,Z,time"+Environment.NewLine+complete;

      return complete;
    }
    /// <summary>
    /// Repeats the first interpolation steps of Apply for a given segment count, without touching
    /// the viewport or the value lists.
    /// </summary>
    private List<Vector3> CalculatePoints(int numberOfSegments)
    {
      List<PositionTangentRow3> rowsRequiredFormat = PositionTangentYawPitchRollRow.PositionTangentRows(planningGrid1.rows.ToList());
      Curve3 curve = new Curve3(rowsRequiredFormat);
      List<Vector3> interpolated = curve.Interpolate(numberOfSegments, Vector3.Hermite);
      return interpolated;
    }

    /// <summary>
    /// Write-only; it sets the width of the grid column that holds the left pane.
    /// </summary>
    public double LeftPaneWidth
    {
      set { leftPaneColumnDefinition.Width = new GridLength(value); }
      
    }

    private void btnHome_Click(object sender, RoutedEventArgs e)
    {
      // Process.Start hands the address to the shell, which opens it in the default browser.
      System.Diagnostics.Process.Start("http://www.pathtools.example");
    }

    private void btnSourceCode_Click_1(object sender, RoutedEventArgs e)
    {
      System.Diagnostics.Process.Start("http://www.pathtools.example/pathplanner.htm");
    }

    private void mnuNew_Click_1(object sender, RoutedEventArgs e)
    {
      // Both curve windows are replaced; the value lists stay as they were.
      GridCommon.ClearRows(planningGrid1.rows);
      ReplaceCurveWindows();
      Apply();
    }

    /// <summary>
    /// Closes both curve windows and builds fresh ones with their ApplyEvent wired.
    /// </summary>
    private void ReplaceCurveWindows()
    {
      // The replacements are wired but not shown; they appear when a curve button is next pressed.
      if (mainValueWindow != null)
      {
        mainValueWindow.Close();
      }
      mainValueWindow = new PathValue.MainWindow();
      mainValueWindow.ApplyEvent += mainValueWindow_ApplyEvent;
      if (mainAngularValueWindow != null)
      {
        mainAngularValueWindow.Close();
      }
      mainAngularValueWindow = new PathValue.MainWindow();
      mainAngularValueWindow.ApplyEvent += mainAngularValueWindow_ApplyEvent;
    }

    private void mnuOpen_Click_1(object sender, RoutedEventArgs e)
    {
      AnimationSpaceData data = new AnimationSpaceData();
      // A false result, such as a cancelled dialog, leaves the grid and the curves untouched.
      bool ok = fileIO.Open(ref data);
      if (ok)
      {
        planningGrid1.rows = data.rows;
        // The grid is rebound because its rows collection was replaced rather than edited.
        planningGrid1.SetBinding();
        // Fresh windows are built so the loaded rows can be bound.
        ReplaceCurveWindows();
        mainValueWindow.gridValue.rows = data.valueRows;
        mainValueWindow.gridValue.SetBinding();
        mainAngularValueWindow.gridValue.rows = data.angularRows;
        mainAngularValueWindow.gridValue.SetBinding();
        // The loaded curve tables feed the value lists that Apply uses, as each window's Apply
        // does; like that Apply, an empty table leaves its list as it was.
        if (data.valueRows.Count > 0)
        {
          mainValueWindow.CalculatePoints(totalInterpolatedSegments, out valueIndependants, out valueValues);
        }
        if (data.angularRows.Count > 0)
        {
          mainAngularValueWindow.CalculatePoints(totalInterpolatedSegments, out angularValueIndependants, out angularValueValues);
        }
        Apply();
      }

    }

    private void mnuSave_Click_1(object sender, RoutedEventArgs e)
    {
      AnimationSpaceData data = Data();
      // Saving and Save As both go through fileIO, whose filters were set to the path planner
      // extension in the constructor.
      fileIO.Save(ref data);
    }

    private void mnuSaveAs_Click_1(object sender, RoutedEventArgs e)
    {
      AnimationSpaceData data = Data();
      fileIO.SaveAs(ref data);
    }

    public AnimationSpaceData Data()
    {
      AnimationSpaceData data = new AnimationSpaceData();
      data.rows = planningGrid1.rows;
      // If a curve window was never opened, that part of the data is left empty.
      if (mainValueWindow != null)
      {
        data.valueRows = mainValueWindow.gridValue.rows;
      }
      if (mainAngularValueWindow != null)
      {
        data.angularRows = mainAngularValueWindow.gridValue.rows;
      }
      return data;
    }

    private void mnuExit_Click_1(object sender, RoutedEventArgs e)
    {
      Close();
    }

    private void mnuHelp_Click(object sender, RoutedEventArgs e)
    {
      System.Diagnostics.Process.Start("http://www.pathtools.example/patheditorhelp.htm");
    }

    private void btnExportValues_Click_1(object sender, RoutedEventArgs e)
    {
      // exports rotations as well.
      if (fullCurveSpace == null)
      {
        MessageBox.Show("You have to build a path to export.");
        return;
      }
      // Cancelling the input box returns an empty string, which fails the parse and ends the
      // export quietly.
      string time = Microsoft.VisualBasic.Interaction.InputBox("What time step do you want to use.  Default is 1/60.", "",".016666");
      double timeStep = 0;
      if (!double.TryParse(time, out timeStep))
      {
        return;
      }
      // The curve is rebuilt at 1000 segments and the chosen step, but the appended rotation rows
      // still use the animator's timing from Apply.
      FullCurve3 rePlotted        = CalcFullCurve(1000, timeStep);
      string     asString         = rePlotted.Export();
      string     rotationsasString = QuaternionsAsString();
      // SaveText returns the path it wrote, which is then opened with the program the shell
      // associates with it.
      string     path             = FileIO.SaveText(asString + rotationsasString);
      System.Diagnostics.Process.Start(path);
    }

    private void btnExportPositionValues_Click(object sender, RoutedEventArgs e)
    {
      if (fullCurveSpace == null)
      {
        MessageBox.Show("You have to build a path to export.");
        return;
      }
      string time = Microsoft.VisualBasic.Interaction.InputBox("What time step do you want to use.  Default is 1/60.", "", ".016666");
      double timeStep = 0;
      if (!double.TryParse(time, out timeStep))
      {
        return;
      }
      FullCurve3 rePlotted = CalcFullCurve(1000, timeStep);
      // Same as the full export except only positions are written for the curve part.
      string asString = rePlotted.ExportPositions();
      string rotationsasString = QuaternionsAsString();
      string path = FileIO.SaveText(asString+rotationsasString);
      System.Diagnostics.Process.Start(path);
    }
    /// <summary>
    /// Rebuilds the curve as Apply does, but with the given segment count and a single resampling
    /// at timeStep. The local fullCurveSpace shadows the field, which therefore stays unchanged.
    /// For example, a step of .016666 spaces the samples about 1/60 of a second apart over the
    /// rescaled duration.
    /// </summary>
    public FullCurve3 CalcFullCurve(int numberOfSegmentsApproximation, double timeStep)
    {
      // Time stamps the gridded positions.
      string timeString = fullCurveOptions.txtTime.Text;
      double time = 0;
      if (!double.TryParse(timeString, out time))
      {
        time = 0;
      }
      List<PositionTangentRow3> rowsRequiredFormat = PositionTangentYawPitchRollRow.PositionTangentRows(planningGrid1.rows.ToList());    
     Curve3 curve = new Curve3(rowsRequiredFormat);
      List<Vector3>    interpolated = curve.Interpolate(numberOfSegmentsApproximation, Vector3.Hermite);
    
      // Build Parametric Curve.

      FullCurve3 fullCurveSpaceNoRescale = new FullCurve3();
      fullCurveSpaceNoRescale.BuildFullCurve(interpolated, valueIndependants, valueValues, mass);
      // Rescaling uses the same time box and mass as Apply, so both exports match the animated
      // path's duration.
      FullCurve3 fullCurveSpace = FullCurve3.ReScaleByTime(fullCurveSpaceNoRescale, time, mass);
      // Now, build a distinct positional interpolation.
      fullCurveSpace = FullCurve3.ReInterpolateByTime(fullCurveSpace, timeStep);
      return fullCurveSpace;
    }
  }
}

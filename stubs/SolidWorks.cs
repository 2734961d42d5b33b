// A plain stand-in of the SolidWorks API for this project (no real CAD): it keeps the documents, sketch entities,
// dimensions, custom properties and inserted files it is asked for, traces each change to standard output
// ("SW <title> <call> ...") and saves/opens documents as plain text. Display-only calls do nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace SolidWorks.Interop.sldworks
{
    public class SldWorks
    {
        public List<ModelDoc2> Documents = new List<ModelDoc2>();
        public object ActiveDoc { get; internal set; }
        int parts, drawings;

        // ".drwdot" templates give a drawing ("工程图n"), any other a part ("零件n"); the new document is active.
        public object NewDocument(string TemplateName, int PaperSize, double Width, double Height)
        {
            // Only the template's extension is read: the file need not exist and PaperSize, Width
            // and Height are ignored, whereas SolidWorks builds the document from the template
            // file.
            bool drw = TemplateName.EndsWith(".drwdot", StringComparison.OrdinalIgnoreCase);
            ModelDoc2 d = drw ? new DrawingDoc() : (ModelDoc2)new PartDoc();
            d.Init(this, drw ? "工程图" + ++drawings : "零件" + ++parts);
            d.T("NewDocument " + TemplateName);
            return d;
        }

        public object ActivateDoc(string Name)
        {
            ModelDoc2 d = Documents.Find(x => x.Title == Name);
            if (d != null) ActiveDoc = d;
            return d;
        }

        public object ActivateDoc3(string Name, bool UseUserPreferences, int Option, ref int Errors)
        {
            object d = ActivateDoc(Name);
            Errors = d == null ? 1 : 0;
            return d;
        }

        public void CloseDoc(string Name)
        {
            ModelDoc2 d = Documents.Find(x => x.Title == Name);
            if (d == null) return;
            d.T("CloseDoc");
            Documents.Remove(d);
            if (ActiveDoc == d) ActiveDoc = Documents.LastOrDefault();
        }

        // Opens a file written by SaveAs4 (an open document of that path is only activated); the title is the file name.
        public ModelDoc2 OpenDoc6(string FileName, int Type, int Options, string Configuration, ref int Errors, ref int Warnings)
        {
            string p = IModelDoc2.Local(FileName);
            Warnings = 0;
            Errors = 0;
            ModelDoc2 d = Documents.Find(x => x.PathName == p);
            if (d != null) { ActiveDoc = d; return d; }
            if (!File.Exists(p)) { Errors = 2; return null; }
            string[] lines = File.ReadAllLines(p);
            // Type, Options and Configuration are ignored, and the kind comes from this stub's own
            // first line, not from the file type SolidWorks reads.
            d = lines[0].StartsWith("doc\tDrawingDoc") ? new DrawingDoc() : (ModelDoc2)new PartDoc();
            d.Init(this, Path.GetFileName(p));
            d.PathName = p;
            d.Load(lines);
            d.T("OpenDoc6 " + FileName);
            return d;
        }

        public ModelDoc2 GetFirstDocument() => Documents.FirstOrDefault();
        /// <summary>
        /// This is always a fixed string, whereas SolidWorks reports the revision of the running
        /// installation.
        /// </summary>
        public string RevisionNumber() => "20.0.0";
        /// <summary>
        /// Every preference gives an empty string here, so callers get no default template path;
        /// SolidWorks returns the user's setting.
        /// </summary>
        public string GetUserPreferenceStringValue(int UserPreferenceValue) => "";
        /// <summary>
        /// The toggle is ignored; SolidWorks changes the system option.
        /// </summary>
        public void SetUserPreferenceToggle(int UserPreferenceValue, bool OnFlag) { }
    }

    // Every document member lives here; ModelDoc2, PartDoc and DrawingDoc derive from it for the casts the callers make.
    public class IModelDoc2
    {
        internal SldWorks App;
        internal string Title, PathName, Layer = "0";
        internal string Cur;                 // the sketch or drawing view that new entities go to
        internal List<object> Sel = new List<object>();
        internal Dictionary<string, int> Counters = new Dictionary<string, int>();
        internal Dictionary<string, Dictionary<string, string>> Props = new Dictionary<string, Dictionary<string, string>>();
        public Dictionary<string, List<SketchSegment>> Sketches = new Dictionary<string, List<SketchSegment>>();
        public List<Dimension> Dimensions = new List<Dimension>();
        public List<string> InsertedFiles = new List<string>();
        public List<Feature> Features = new List<Feature>();
        public List<View> Views = new List<View>();
        public List<Annotation> Annotations = new List<Annotation>();
        SketchSpline spline;
        List<double> curve;

        internal void Init(SldWorks app, string title)
        {
            App = app; Title = title;
            if (this is DrawingDoc) Cur = "图纸1";
            app.Documents.Add((ModelDoc2)this);
            app.ActiveDoc = this;
        }

        internal void T(string s) => Console.WriteLine("SW " + Title + " " + s);
        internal static string F(params double[] v) => string.Join(",", v.Select(x => Math.Round(x, 6).ToString(CultureInfo.InvariantCulture)));
        internal static string R(double x) => x.ToString("R", CultureInfo.InvariantCulture);
        internal static double Num(string s) => double.Parse(s, CultureInfo.InvariantCulture);
        internal static string Local(string p) => p.Replace('\\', Path.DirectorySeparatorChar);
        internal string SelNames => string.Join(",", Sel.Select(o => (o as SketchSegment)?.Name ?? o));

        // Names number per kind and scope: entities per sketch/view ("Line3"), features, views and sketches per document.
        internal string Next(string kind, string scope)
        {
            Counters.TryGetValue(scope + "|" + kind, out int n);
            Counters[scope + "|" + kind] = ++n;
            return kind + n;
        }

        internal string NewSketch()
        {
            Cur = Next("草图", "");
            Features.Add(new Feature { Name = Cur });
            return Cur;
        }

        internal List<SketchSegment> List(string sketch) => Sketches.TryGetValue(sketch, out var l) ? l : Sketches[sketch] = new List<SketchSegment>();

        internal SketchSegment Add(string op, SketchSegment s, string kind, params double[] p)
        {
            if (Cur == null) NewSketch();
            s.Name = Next(kind, Cur); s.Kind = kind; s.Sketch = Cur; s.P = p;
            List(Cur).Add(s);
            if (op == null) return s;
            T(op + " " + Cur + "/" + s.Name + " (" + F(p) + ")");
            Sel = new List<object> { s };   // as in SolidWorks, a new entity is left selected
            return s;
        }

        SketchSegment Circle(string op, double xc, double yc, double zc, double xp, double yp, double zp)
            => Add(op, new SketchSegment { Full = true }, "Arc", xc, yc, zc, xp, yp, zp, xp, yp, zp);

        internal SketchSegment Seg(string name) => Cur != null && Sketches.TryGetValue(Cur, out var l) ? l.Find(s => s.Name == name) : null;

        // Copies of the selected entities, moved point by point, named on in the current sketch/view.
        internal string CopySel(IEnumerable<SketchSegment> src, Func<double, double, double[]> move)
        {
            var names = new List<string>();
            foreach (SketchSegment s in src.ToList())
            {
                double[] p = (double[])s.P.Clone();
                for (int i = 0; i + 1 < p.Length; i += 3) { double[] q = move(p[i], p[i + 1]); p[i] = q[0]; p[i + 1] = q[1]; }
                names.Add(Add(null, s.Clone(), s.Kind, p).Name);
            }
            return string.Join(",", names);
        }

        internal static double[] Rot(double x, double y, double cx, double cy, double a)
            => new[] { cx + (x - cx) * Math.Cos(a) - (y - cy) * Math.Sin(a), cy + (x - cx) * Math.Sin(a) + (y - cy) * Math.Cos(a) };

        internal Feature Feat(string op, string kind, double? d1)
        {
            var f = new Feature { Name = Next(kind, "") };
            Features.Add(f);
            if (d1 != null) Dimensions.Add(new Dimension { Doc = this, N = "D1", Owner = f.Name, SystemValue = d1.Value });
            T(op + " " + f.Name + (d1 != null ? " D1=" + F(d1.Value) : "") + " [" + SelNames + "]" + (Cur != null ? " " + Cur : ""));
            Cur = null;
            return f;
        }

        public ModelDocExtension Extension => new ModelDocExtension { D = this };
        public SketchManager SketchManager => new SketchManager { D = this };
        public FeatureManager FeatureManager => new FeatureManager { D = this };
        public SelectionMgr SelectionManager => new SelectionMgr { D = this };
        public ConfigurationManager ConfigurationManager => new ConfigurationManager();
        public object GetLayerManager() => new LayerMgr { D = this };

        public string GetTitle() => Title;
        public string GetPathName() => PathName ?? "";
        public bool SetTitle2(string NewTitle) { T("SetTitle2 " + NewTitle); Title = NewTitle; return true; }
        public ModelDoc2 GetNext() { int i = App.Documents.IndexOf((ModelDoc2)this); return i >= 0 && i + 1 < App.Documents.Count ? App.Documents[i + 1] : null; }

        public SketchSegment CreateLine2(double X1, double Y1, double Z1, double X2, double Y2, double Z2) => Add("CreateLine2", new SketchSegment(), "Line", X1, Y1, Z1, X2, Y2, Z2);
        public SketchSegment CreateCenterLineVB(double X1, double Y1, double Z1, double X2, double Y2, double Z2) => Add("CreateCenterLineVB", new SketchSegment { ConstructionGeometry = true }, "Line", X1, Y1, Z1, X2, Y2, Z2);
        public SketchSegment CreateCircle(double XC, double YC, double Zc, double XP, double YP, double Zp) => Circle("CreateCircle", XC, YC, Zc, XP, YP, Zp);
        public SketchSegment CreateCircle2(double XC, double YC, double Zc, double XP, double YP, double Zp) => Circle("CreateCircle2", XC, YC, Zc, XP, YP, Zp);
        public SketchSegment CreateCircleByRadius2(double XC, double YC, double Zc, double Radius) => Circle("CreateCircleByRadius2", XC, YC, Zc, XC + Radius, YC, Zc);
        /// <summary>
        /// Direction is ignored and the three points are stored as given, whereas SolidWorks uses
        /// it to choose which way the arc runs.
        /// </summary>
        public SketchSegment CreateArc2(double XC, double YC, double ZC, double XP1, double YP1, double ZP1, double XP2, double YP2, double ZP2, short Direction)
            => Add("CreateArc2", new SketchSegment(), "Arc", XC, YC, ZC, XP1, YP1, ZP1, XP2, YP2, ZP2);
        public SketchSegment CreateArcVB(double XC, double YC, double ZC, double XP1, double YP1, double ZP1, double XP2, double YP2, double ZP2, short Direction)
            => Add("CreateArcVB", new SketchSegment(), "Arc", XC, YC, ZC, XP1, YP1, ZP1, XP2, YP2, ZP2);

        // Successive calls add the points of one spline; it ends when PointsLeft reaches 0.
        public bool SketchSpline(int PointsLeft, double X, double Y, double Z)
        {
            if (spline == null) spline = (SketchSpline)Add(null, new SketchSpline(), "Spline");
            spline.P = spline.P.Concat(new[] { X, Y, Z }).ToArray();
            if (PointsLeft <= 0) { T("SketchSpline " + Cur + "/" + spline.Name + " " + spline.P.Length / 3 + " points"); spline = null; }
            return true;
        }

        // Mirrors the selected entities about the last one selected (the axis line).
        public void SketchMirror()
        {
            var s = Sel.OfType<SketchSegment>().ToList();
            if (s.Count < 2) return;
            double[] a = s.Last().P;
            double dx = a[3] - a[0], dy = a[4] - a[1], l2 = dx * dx + dy * dy;
            string n = CopySel(s.Take(s.Count - 1), (x, y) =>
            {
                double t = ((x - a[0]) * dx + (y - a[1]) * dy) / l2, fx = a[0] + t * dx, fy = a[1] + t * dy;
                return new[] { 2 * fx - x, 2 * fy - y };
            });
            T("SketchMirror " + SelNames + " -> " + n);
        }

        public bool CreateCircularSketchStepAndRepeat(double ArcRadius, double ArcAngle, int PatternNum, double PatternSpacing, bool PatternRotate, string DeleteInstances)
        {
            var s = Sel.OfType<SketchSegment>().ToList();
            if (s.Count == 0) return false;
            double cx = s[0].P[0] + ArcRadius * Math.Cos(ArcAngle), cy = s[0].P[1] + ArcRadius * Math.Sin(ArcAngle);
            var n = new List<string>();
            // PatternRotate and DeleteInstances are ignored, so every copy is rotated and none is
            // removed; SolidWorks honours both.
            for (int k = 1; k < PatternNum; k++) n.Add(CopySel(s, (x, y) => Rot(x, y, cx, cy, k * PatternSpacing)));
            T("CreateCircularSketchStepAndRepeat " + SelNames + " -> " + string.Join(",", n));
            return true;
        }

        public void EditDelete()
        {
            foreach (SketchSegment s in Sel.OfType<SketchSegment>()) if (Sketches.TryGetValue(s.Sketch ?? "", out var l)) l.Remove(s);
            T("EditDelete " + SelNames);
            Sel.Clear();
        }

        // The value comes from the entities selected in the active sketch/view: a circle's diameter, an arc's radius,
        // one line's length, else the distance between the first two (from a line to the other's midpoint, centre or
        // picked point, else between those points). As in SolidWorks, the selection is cleared afterwards.
        public DisplayDimension AddDimension2(double X, double Y, double Z)
        {
            // X, Y and Z are ignored; SolidWorks uses them to place the dimension text.
            var s = Sel.OfType<SketchSegment>().Where(e => e.Sketch == Cur).ToList();
            double v = 0;
            if (s.Count > 0 && s[0].Kind == "Arc") v = s[0].L * (s[0].Full ? 2 : 1);
            else if (s.Count == 1) v = s[0].L;
            else if (s.Count > 1)
            {
                SketchSegment a = s[0].Kind == "Line" ? s[0] : s[1], b = a == s[0] ? s[1] : s[0];
                double[] p = a.P, q = b.Ref, r = a.Ref;
                v = a.Kind == "Line" && a.L > 0 ? Math.Abs((p[3] - p[0]) * (q[1] - p[1]) - (p[4] - p[1]) * (q[0] - p[0])) / a.L : SketchSegment.Hyp(q[0] - r[0], q[1] - r[1]);
            }
            var d = new Dimension { Doc = this, N = Next("D", "dim@" + Cur), Owner = Cur, SystemValue = v };
            Dimensions.Add(d);
            T("AddDimension2 " + d.FullName + " = " + F(v) + " [" + SelNames + "]");
            Sel.Clear();
            return new DisplayDimension { Dim = d, Ann = new Annotation { Text = d.FullName } };
        }

        // Dimensions are found by full name ("L@草图1"); a name never seen gives a new dimension (templates are not read).
        public object Parameter(string Name)
        {
            Dimension d = Dimensions.Find(x => x.FullName == Name);
            if (d != null) return d;
            int i = Name.IndexOf('@');
            // A name not in the model gives null in SolidWorks; here it becomes a stored dimension
            // with value 0.
            d = new Dimension { Doc = this, N = i < 0 ? Name : Name.Substring(0, i), Owner = i < 0 ? "" : Name.Substring(i + 1) };
            Dimensions.Add(d);
            return d;
        }

        internal Annotation Note(string op, string text)
        {
            var a = new Annotation { Text = text };
            Annotations.Add(a);
            T(op + " " + text + " [" + SelNames + "]");
            return a;
        }

        /// <summary>
        /// Only a note is recorded; SolidWorks hatches the selected faces or regions.
        /// </summary>
        public void InsertHatchedFace() => Note("InsertHatchedFace", "hatch");
        public Gtol InsertGtol() => new Gtol { D = this, Ann = Note("InsertGtol", "gtol") };
        /// <summary>
        /// This returns a blank format (null face name, zero height) whatever the preference, not
        /// the document's text format as in SolidWorks.
        /// </summary>
        public TextFormat GetUserPreferenceTextFormat(int UserPreferenceValue) => new TextFormat();

        /// <summary>
        /// The file is only listed, not read or embedded as SolidWorks does.
        /// </summary>
        public bool InsertObjectFromFile(string FilePath, bool CreateLink, double XPos, double YPos, double ZPos)
        {
            InsertedFiles.Add(FilePath);
            T("InsertObjectFromFile " + FilePath);
            return true;
        }

        public void InsertCurveFileBegin() => curve = new List<double>();
        public bool InsertCurveFilePoint(double X, double Y, double Z) { curve?.AddRange(new[] { X, Y, Z }); return curve != null; }
        public bool InsertCurveFileEnd() { Feat("InsertCurveFileEnd (" + F(curve.ToArray()) + ")", "曲线", null); curve = null; return true; }
        /// <summary>
        /// This is only traced and the features stay as they are, whereas SolidWorks suppresses the
        /// selection.
        /// </summary>
        public bool EditSuppress() { T("EditSuppress " + SelNames); return true; }

        // Writes title, custom properties, dimensions, inserted files, features, views, notes and entities, one a line.
        public bool SaveAs4(string Name, int Version, int Options, ref int Errors, ref int Warnings)
        {
            // Version and Options are ignored and the result is true whenever writing succeeds;
            // SolidWorks returns false with error codes when a save fails.
            PathName = Local(Name);
            Title = Path.GetFileName(PathName);
            var w = new List<string> { "doc\t" + GetType().Name + "\t" + Title };
            foreach (var c in Props) w.AddRange(c.Value.Select(p => "prop\t" + c.Key + "\t" + p.Key + "\t" + p.Value));
            w.AddRange(Dimensions.Select(d => "dim\t" + d.FullName + "\t" + R(d.SystemValue)));
            w.AddRange(InsertedFiles.Select(f => "file\t" + f));
            w.AddRange(Features.Select(f => "feat\t" + f.Name));
            w.AddRange(Views.Select(v => "view\t" + v.Name + "\t" + R(v.Scale)));
            w.AddRange(Annotations.Select(a => "note\t" + a.Text));
            foreach (var k in Sketches) w.AddRange(k.Value.Select(s => "ent\t" + k.Key + "\t" + s.Name + "\t" + string.Join(",", s.P.Select(R))));
            File.WriteAllLines(PathName, w);
            Errors = Warnings = 0;
            T("SaveAs4 " + Name);
            return true;
        }

        internal void Load(string[] lines)
        {
            foreach (string[] f in lines.Select(l => l.Split('\t')))
            {
                if (f[0] == "prop") new CustomPropertyManager { D = this, Config = f[1] }.P[f[2]] = f[3];
                else if (f[0] == "dim") ((Dimension)Parameter(f[1])).SystemValue = Num(f[2]);
                else if (f[0] == "file") InsertedFiles.Add(f[1]);
                else if (f[0] == "feat") Features.Add(new Feature { Name = f[1] });
                else if (f[0] == "view") Views.Add(new View { D = this, Name = f[1], Scale = Num(f[2]) });
                else if (f[0] == "note") Annotations.Add(new Annotation { Text = f[1] });
                else if (f[0] == "ent")
                {
                    string kind = f[2].TrimEnd("0123456789".ToCharArray());
                    SketchSegment s = kind == "Spline" ? new SketchSpline() : new SketchSegment();
                    s.Name = f[2]; s.Kind = kind; s.Sketch = f[1]; s.P = f[3].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(Num).ToArray();
                    List(f[1]).Add(s);
                    string key = f[1] + "|" + kind;
                    Counters.TryGetValue(key, out int n);
                    Counters[key] = Math.Max(n, int.Parse(f[2].Substring(kind.Length)));
                }
            }
        }

        // Display, view and mode calls: nothing to keep.
        public void ClearSelection() => Sel.Clear();
        public void ClearSelection2(bool All) => Sel.Clear();
        public void SetPickMode() { }
        public void EditSketch() { }
        public bool EditRebuild3() => true;
        public void WindowRedraw() { }
        public void ViewZoomin() { }
        public void ViewZoomtofit2() { }
        public void ViewZoomTo2(double X1, double Y1, double Z1, double X2, double Y2, double Z2) { }
        public void ShowNamedView2(string VName, int ViewId) { }
        public void ActivateSelectedFeature() { }
        public void SetUserPreferenceToggle(int UserPreferenceValue, bool OnFlag) { }
        /// <summary>
        /// Tolerances, precision and arrows are not stored; SolidWorks applies them to the selected
        /// dimension.
        /// </summary>
        public bool EditDimensionProperties(int Tolerance, double TolMax, double TolMin, string TolMaxFit, string TolMinFit, bool UseDocPrec, int Precision,
            int ArrowsIn, bool UseDocArrows, int Arrow1, int Arrow2) => true;
        public bool EditDimensionProperties2(int Tolerance, double TolMax, double TolMin, string TolMaxFit, string TolMinFit, bool UseDocPrec, int Precision,
            int ArrowsIn, bool UseDocArrows, int Arrow1, int Arrow2, string PrefixText, string SuffixText, bool ShowValue, string CalloutText1,
            string CalloutText2, bool CenterText) => true;
    }

    public class ModelDoc2 : IModelDoc2 { }
    public class PartDoc : ModelDoc2 { }

    public class DrawingDoc : ModelDoc2
    {
        // A view is a sketch of its own: entities made while it is active are numbered in it.
        public View CreateViewport3(double X, double Y, double Z, double Scale)
        {
            var v = new View { D = this, Name = Next("工程图视图", ""), Scale = Scale };
            Views.Add(v);
            T("CreateViewport3 " + v.Name + " (" + F(X, Y) + ")");
            return v;
        }

        public bool ActivateView(string ViewName) { Cur = ViewName; return true; }
        public bool ActivateSheet(string Name) { Cur = Name; return true; }
        /// <summary>
        /// No layer is kept, so SetCurrentLayer accepts any name and GetCurrentLayer reports it;
        /// SolidWorks creates the layer with its colour, style and width.
        /// </summary>
        public bool CreateLayer(string Name, string Desc, int Color, int Style, int Width, bool On) => true;
        public bool SetCurrentLayer(string Name) { Layer = Name; return true; }
        public void EditTemplate() { }
        public void EditSheet() { }
    }

    public class ModelDocExtension
    {
        internal IModelDoc2 D;

        // SKETCHSEGMENT names are looked up in the active sketch/view (false and traced when absent); a SKETCHPOINT is
        // taken at the picked X, Y; other types (sheets, features, axes, dimensions, edges) are taken by name only.
        public bool SelectByID2(string Name, string Type, double X, double Y, double Z, bool Append, int Mark, object Callout, int SelectOption)
        {
            // Mark, Callout and SelectOption are ignored, and names of types other than sketch
            // segments are not checked, so those selections return true even for an entity
            // SolidWorks could not find.
            if (!Append) D.Sel.Clear();
            if (Type == "SKETCHPOINT") { D.Sel.Add(new SketchSegment { Name = Name, Kind = "Point", Sketch = D.Cur, P = new[] { X, Y, Z } }); return true; }
            if (Type != "SKETCHSEGMENT") { D.Sel.Add(Name); return true; }
            SketchSegment s = D.Seg(Name);
            if (s == null) { D.T("SelectByID2 " + Name + ": not found in " + D.Cur); return false; }
            if (!D.Sel.Contains(s)) D.Sel.Add(s);
            return true;
        }

        public bool RotateOrCopy(bool Copy, int NumCopies, bool KeepRelations, double BaseX, double BaseY, double BaseZ, double DestX, double DestY, double DestZ, double Angle)
        {
            var s = D.Sel.OfType<SketchSegment>().ToList();
            var n = new List<string>();
            // With Copy false nothing moves, whereas SolidWorks rotates the selection in place;
            // DestX, DestY and DestZ are ignored.
            for (int k = 1; k <= (Copy ? NumCopies : 0); k++) n.Add(D.CopySel(s, (x, y) => IModelDoc2.Rot(x, y, BaseX, BaseY, k * Angle)));
            D.T("RotateOrCopy " + D.SelNames + " -> " + string.Join(",", n));
            return s.Count > 0;
        }

        public SFSymbol InsertSurfaceFinishSymbol3(int SymType, int LeaderType, double LocX, double LocY, double LocZ, int LaySymbol, int ArrowType,
            string MachAllowance, string OtherVals, string ProdMethod, string SampleLen, string MaxRoughness, string MinRoughness, string RoughnessSpacing)
            => new SFSymbol { Ann = D.Note("InsertSurfaceFinishSymbol3", "Ra " + string.Join(" ", new[] { MachAllowance, OtherVals, ProdMethod, SampleLen, MaxRoughness, MinRoughness, RoughnessSpacing }.Where(t => t != ""))) };

        // Configuration "" holds the document's own properties.
        public CustomPropertyManager get_CustomPropertyManager(string ConfigName) => new CustomPropertyManager { D = D, Config = ConfigName ?? "" };
    }

    public class SketchManager
    {
        internal IModelDoc2 D;

        // Opens a new sketch ("草图n") when none is open, else closes the open one.
        public void InsertSketch(bool UpdateEditRebuild)
        {
            if (D.Cur == null) D.T("InsertSketch " + D.NewSketch());
            else { D.T("InsertSketch close " + D.Cur); D.Sel = new List<object> { D.Cur }; D.Cur = null; }
        }

        public SketchSegment CreateLine(double X1, double Y1, double Z1, double X2, double Y2, double Z2) => D.CreateLine2(X1, Y1, Z1, X2, Y2, Z2);
        public SketchSegment CreateCircle(double XC, double YC, double Zc, double XP, double YP, double Zp) => D.CreateCircle(XC, YC, Zc, XP, YP, Zp);

        // Trimming a circle leaves an arc of the same name; trimming an arc splits it (the second piece gets the next
        // Arc number); lines and splines are shortened and keep their names.
        public bool SketchTrim(int Option, double X, double Y, double Z)
        {
            SketchSegment s = D.Sel.OfType<SketchSegment>().FirstOrDefault();
            if (s == null) return false;
            string r = "";
            // No coordinate changes, and X and Y only appear in the trace, whereas SolidWorks cuts
            // the entity near the picked point.
            if (s.Kind == "Arc" && s.Full) s.Full = false;
            else if (s.Kind == "Arc") r = " -> " + D.Add(null, s.Clone(), "Arc", (double[])s.P.Clone()).Name;
            D.T("SketchTrim " + s.Name + r + " (" + IModelDoc2.F(X, Y) + ")");
            return true;
        }
    }

    public class FeatureManager
    {
        internal IModelDoc2 D;

        /// <summary>
        /// Only D1 is kept and the other options are ignored; SolidWorks builds the extruded body
        /// from the selected sketch.
        /// </summary>
        public Feature FeatureExtrusion2(bool Sd, bool Flip, bool Dir, int T1, int T2, double D1, double D2, bool Dchk1, bool Dchk2, bool Ddir1, bool Ddir2,
            double Dang1, double Dang2, bool OffsetReverse1, bool OffsetReverse2, bool TranslateSurface1, bool TranslateSurface2, bool Merge,
            bool UseFeatScope, bool UseAutoSelect, int T0, double StartOffset, bool FlipStartOffset) => D.Feat("FeatureExtrusion2", "拉伸", D1);

        public Feature FeatureCut4(bool Sd, bool Flip, bool Dir, int T1, int T2, double D1, double D2, bool Dchk1, bool Dchk2, bool Ddir1, bool Ddir2,
            double Dang1, double Dang2, bool OffsetReverse1, bool OffsetReverse2, bool TranslateSurface1, bool TranslateSurface2, bool NormalCut,
            bool UseFeatScope, bool UseAutoSelect, bool AssemblyFeatureScope, bool AutoSelectComponents, bool PropagateFeatureToParts, int T0,
            double StartOffset, bool FlipStartOffset, bool OptimizeGeometry) => D.Feat("FeatureCut4", "切除-拉伸", D1);

        public Feature FeatureCircularPattern4(int Number, double Spacing, bool FlipDirection, string DName, bool GeometryPattern, bool EqualSpacing,
            bool VaryInstance) => D.Feat("FeatureCircularPattern4", "阵列(圆周)", Number);

        public Feature FeatureLinearPattern2(int Num1, double Spacing1, int Num2, double Spacing2, bool FlipDir1, bool FlipDir2, string DName1, string DName2,
            bool GeometryPattern) => D.Feat("FeatureLinearPattern2", "阵列(线性)", Num1);

        public Feature InsertProtrusionSwept3(bool Propagate, bool Alignment, short TwistCtrlOption, bool KeepTangency, bool BAdvancedSmoothing,
            short StartMatchingType, short EndMatchingType, bool IsThinBody, double Thickness1, double Thickness2, short ThinType, short PathAlign,
            bool Merge, bool UseFeatScope, bool UseAutoSelect, double TwistAngle, bool BMergeSmoothFaces) => D.Feat("InsertProtrusionSwept3", "扫描", null);
    }

    public class SelectionMgr
    {
        internal IModelDoc2 D;
        /// <summary>
        /// Mark is ignored, and selections kept as plain names (sheets, features, dimensions) give
        /// null here; SolidWorks returns the selected object itself.
        /// </summary>
        public object GetSelectedObject6(int Index, int Mark) => Index >= 1 && Index <= D.Sel.Count ? D.Sel[Index - 1] as SketchSegment : null;
    }

    public class LayerMgr
    {
        internal IModelDoc2 D;
        public string GetCurrentLayer() => D.Layer;
    }

    public class View
    {
        internal IModelDoc2 D;
        internal double Scale;
        public string Name { get; internal set; }
        public double ScaleDecimal { get => Scale; set { Scale = value; D.T("ScaleDecimal " + Name + " = " + IModelDoc2.F(value)); } }
    }

    // P holds x,y,z triples: a line's two ends; an arc's centre, start and end; a spline's points.
    public class SketchSegment
    {
        public string Name, Kind, Sketch;
        public double[] P = new double[0];
        public bool Full;
        public bool ConstructionGeometry { get; set; }
        internal double L => P.Length < 6 ? 0 : Hyp(P[3] - P[0], P[4] - P[1]);
        internal double[] Ref => Kind == "Line" ? new[] { (P[0] + P[3]) / 2, (P[1] + P[4]) / 2 } : P;
        internal static double Hyp(double x, double y) => Math.Sqrt(x * x + y * y);
        internal SketchSegment Clone() => (SketchSegment)MemberwiseClone();
    }

    public class SketchSpline : SketchSegment
    {
        public bool ShowSplineHandles { get; set; }
    }

    public class Dimension
    {
        internal IModelDoc2 Doc;
        internal string N, Owner;
        public double SystemValue { get; set; }
        public string FullName => Owner == "" ? N : N + "@" + Owner;
        public string Name { get => N; set { Doc.T("Dimension " + FullName + " Name = " + value); N = value; } }
        public double GetSystemValue2(string Configuration) => SystemValue;

        /// <summary>
        /// WhichConfigurations is ignored, and as with GetSystemValue2 one value serves every
        /// configuration, where SolidWorks can keep one value per configuration.
        /// </summary>
        public int SetSystemValue2(double Value, int WhichConfigurations)
        {
            SystemValue = Value;
            Doc.T("SetSystemValue2 " + FullName + " = " + IModelDoc2.F(Value));
            return 0;
        }
    }

    public class DisplayDimension
    {
        internal Dimension Dim;
        internal Annotation Ann;
        public Dimension GetDimension() => Dim;
        public Annotation GetAnnotation() => Ann;
    }

    public class Annotation
    {
        public string Text;
        /// <summary>
        /// These only return true: leader, position and text format are not kept, whereas
        /// SolidWorks applies them to the note.
        /// </summary>
        public bool SetLeader2(bool Leader, int LeaderSide, bool SmartArrowHeadStyle, bool BentLeader, bool UnderlineText, bool AllAttachedLeaders) => true;
        public bool SetPosition(double X, double Y, double Z) => true;
        public bool SetTextFormat(int Index, bool UseDoc, object TextFormat) => true;
    }

    public class TextFormat
    {
        public string TypeFaceName { get; set; }
        public double LineSpacing { get; set; }
        public double CharHeight { get; set; }
    }

    public class SFSymbol
    {
        internal Annotation Ann;
        /// <summary>
        /// The angle is not kept; SolidWorks rotates the symbol.
        /// </summary>
        public bool SetAngle(double Angle) => true;
        public Annotation GetAnnotation() => Ann;
    }

    public class Gtol
    {
        internal IModelDoc2 D;
        internal Annotation Ann;
        public Annotation GetAnnotation() => Ann;
        /// <summary>
        /// Position, zone height, composite frame and between-points labels are not kept;
        /// SolidWorks applies them to the symbol.
        /// </summary>
        public bool SetPosition(double X, double Y, double Z) => true;
        public bool SetPTZHeight(string Height, bool Display) => true;
        public bool SetCompositeFrame(bool Composite) => true;
        public bool SetBetweenTwoPoints(bool BetweenTwoPoints, string Label1, string Label2) => true;
        public bool SetFrameSymbols2(int FrameNumber, string GCS, bool Tol1Diam, string Tol1MatCondition, bool Tol2Diam, string Tol2MatCondition,
            string DatumA, string DatumB, string DatumC) => Frame(FrameNumber, GCS);
        public bool SetFrameValues(int FrameNumber, string Tol1, string Tol2, string DatumA, string DatumB, string DatumC) => Frame(FrameNumber, Tol1, Tol2, DatumA, DatumB, DatumC);

        bool Frame(int n, params string[] v)
        {
            string t = string.Join(" ", v.Where(s => s != ""));
            if (t == "") return true;
            Ann.Text += " " + t;
            D.T("Gtol frame " + n + ": " + t);
            return true;
        }
    }

    public class Feature
    {
        public string Name { get; set; }
    }

    public class Configuration
    {
        public string Name { get; set; }
    }

    public class ConfigurationManager
    {
        /// <summary>
        /// This returns a new configuration with this fixed name every time, whatever the document;
        /// SolidWorks returns the document's active configuration.
        /// </summary>
        public Configuration ActiveConfiguration => new Configuration { Name = "默认" };
    }

    public class CustomPropertyManager
    {
        internal IModelDoc2 D;
        internal string Config;
        internal Dictionary<string, string> P => D.Props.TryGetValue(Config, out var p) ? p : D.Props[Config] = new Dictionary<string, string>();

        // As in SolidWorks, Add2 keeps an existing property of that name (callers Delete first).
        public int Add2(string FieldName, int FieldType, string FieldValue)
        {
            // FieldType is ignored, so every value is stored as text.
            if (P.ContainsKey(FieldName)) return 0;
            P[FieldName] = FieldValue;
            D.T("property " + (Config == "" ? "" : Config + ":") + FieldName + " = " + FieldValue);
            return 1;
        }

        public int Delete(string FieldName)
        {
            if (!P.Remove(FieldName)) return 1;
            D.T("property " + FieldName + " deleted");
            return 0;
        }

        public string Get(string FieldName) => P.TryGetValue(FieldName, out var v) ? v : "";
        public object GetNames() => P.Keys.ToArray();
    }
}

namespace SolidWorks.Interop.swconst
{
    public enum swCustomInfoType_e { swCustomInfoText = 30 }
    public enum swEndConditions_e { swEndCondBlind = 0, swEndCondThroughAll = 1 }
    public enum swDocumentTypes_e { swDocPART = 1 }
    public enum swInConfigurationOpts_e { swThisConfiguration = 1 }
    public enum swLeaderSide_e { swLS_SMART = 0 }
    public enum swOpenDocOptions_e { swOpenDocOptions_Silent = 1 }
    public enum swSaveAsOptions_e { swSaveAsOptions_Silent = 1 }
    public enum swSelectOption_e { swSelectOptionDefault = 0 }
    public enum swSketchTrimChoice_e { swSketchTrimClosest = 0 }
    public enum swUserPreferenceStringValue_e { swDefaultTemplateDrawing = 9 }
    public enum swUserPreferenceTextFormatting_e { swDetailingNoteTextFormat = 0 }
    public enum swUserPreferenceToggle_e { swInputDimValOnCreate = 10 }
}

namespace SolidWorks.Interop.swcommands { public enum swCommands_e { } }
namespace SolidWorks.Interop.swdocumentmgr { public enum SwDmDocumentType { } }

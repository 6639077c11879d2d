using System;
using System.Linq;
using Syrevex.Api.V3;
using Syrevex.Api.V3.Extensibility;
using Xunit;

// Both classes register into the static TypeConversionService, so they do not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// These run against the engine stand-in (stubs/csharpapiv3), as a host calls the API.
public class GeoApiTests
{
    class Runner : IScriptRunner
    {
        public string Last;
        public bool CanExecute { get { return true; } }
        public bool RunScript(Uri Source) { Last = Source.ToString(); return true; }
        public bool RunScript(string Contents) { Last = Contents; return true; }
    }

    [Fact]
    public void Initialize_RegistersTheTypeConversionsAndTheScriptRunner()
    {
        var runner = new Runner();
        GeoApi.Initialize(runner);
        Assert.True(TypeConversionService.hasTypeDO("geoapi.features.PlaneFeature"));
        Assert.True(TypeConversionService.hasTypeProperty("int"));
        Assert.True(GeoApi.CanExecute);
        Assert.True(GeoApi.RunScript("fit()"));
        Assert.Equal("fit()", runner.Last);

        GeoApi.Initialize();
        Assert.False(GeoApi.CanExecute);
        Assert.False(GeoApi.RunScript("fit()"));
    }

    [Theory]
    [InlineData("geoapi.features.PlaneFeature")]
    [InlineData("geoapi.mesh.Mesh")]
    public void Convert_AZeroHandleGivesNull(string typeString)
    {
        GeoApi.Initialize();
        Assert.Null(TypeConversionService.convert(typeString, IntPtr.Zero));
    }

    [Fact]
    public void Points_CountTheVectorsAddedToThem()
    {
        GeoApi.Initialize();
        using (var points = new Points())
        {
            Assert.Equal(0, points.NumPts);
            for (int i = 0; i < 3; i++)
                Assert.Equal(i, points.addPoint(new Vector3D(i, 2 * i, 3 * i)));
            Assert.Equal(3, points.NumPts);
        }
    }

    [Fact]
    public void BestFitPlane_FitsThePlaneOfTheSelectedPoints()
    {
        GeoApi.Initialize();
        using (var points = new Points())
        using (var fit = new BestFitPlane())
        {
            // On the plane z = 1 + x/2.
            foreach (var p in new[] { new[] { 0, 0, 1.0 }, new[] { 2, 0, 2.0 }, new[] { 0, 2, 1.0 }, new[] { 2, 2, 2.0 }, new[] { 1, 1, 1.5 } })
                points.addPoint(new Vector3D(p[0], p[1], p[2]));
            fit.Selection = points;
            fit.run();

            using (Plane plane = fit.ResultFeature)
            using (Vector3D origin = plane.Origin)
            using (Vector3D normal = plane.Normal)
            {
                Assert.Equal(new[] { 1, 1, 1.5 }, new[] { origin.x(), origin.y(), origin.z() }.Select(v => Math.Round(v, 9)));
                double s = 1 / Math.Sqrt(1.25);
                Assert.Equal(new[] { Math.Round(-0.5 * s, 9), 0, Math.Round(s, 9) }, new[] { normal.x(), normal.y(), normal.z() }.Select(v => Math.Round(v, 9)));
            }
        }
    }

    [Fact]
    public void BestFitPlane_RaisesTheEnginesErrorsAfterTheCall()
    {
        GeoApi.Initialize();
        using (var points = new Points())
        using (var fit = new BestFitPlane())
        {
            Assert.Null(fit.ResultFeature);
            Assert.Equal("selection", Assert.Throws<ArgumentException>(() => fit.run()).ParamName);

            points.addPoint(new Vector3D(0, 0, 0));
            points.addPoint(new Vector3D(1, 0, 0));
            fit.Selection = points;
            Assert.Throws<ApplicationException>(() => fit.run());
            Assert.Null(fit.ResultFeature);
        }
    }

    [Fact]
    public void FileOpenOptions_KeepTheMeshAndPolyPointTypesApart()
    {
        GeoApi.Initialize();
        using (var options = new FileOpenOptions())
        {
            options.MeshPointType = 1;
            options.PolyPointType = 2;
            Assert.Equal(new[] { 1, 2 }, new[] { options.MeshPointType, options.PolyPointType });
        }
    }
}

// The add-in menu files and the type registry, which need no engine.
public class ExtensibilityTests
{
    [Fact]
    public void Parse_ReadsAddinsAndRibbons()
    {
        var items = GEOPXParser.FromString(
            "<geopx>" +
            "<addin name='fit' assembly='Fit.dll' typename='Fit.Addin' version='1.2' tab='Tools' group='Fitting' />" +
            "<ribbon name='main'>" +
            "<menu><button name='open' text='Open' /></menu>" +
            "<tab name='tools' text='Tools'><group name='fitting' isExpanded='true'><button name='plane' command='fitPlane' /></group></tab>" +
            "<toolbar name='bar' orientation='horizontal'><button name='undo' /></toolbar>" +
            "</ribbon>" +
            "</geopx>").Parse();

        var addin = Assert.IsType<GEOPXAddin>(items[0]);
        Assert.Equal(new[] { "fit", "Fit.dll", "Fit.Addin", "1.2", "Tools", "Fitting", "2.7.3" },
            new[] { addin.Name, addin.Assembly, addin.TypeName, addin.Version, addin.Tab, addin.Group, addin.MinPyVersion });

        var ribbon = Assert.IsType<GEOPXRibbon>(items[1]);
        Assert.Equal(2, items.Count);
        Assert.Equal("Open", ((GEOPXButton)ribbon.Menu.Items.Single()).Text);
        var group = (GEOPXGroup)ribbon.Tabs.Single().Items.Single();
        Assert.Equal("true", group.IsExpanded);
        Assert.Equal("fitPlane", ((GEOPXButton)group.Items.Single()).Command);
        Assert.Equal(GEOPXOrientation.Horizontal, ribbon.Toolbar.Orientation);
        Assert.Equal("undo", ribbon.Toolbar.Items.Single().Name);
    }

    [Theory]
    [InlineData("orientation='horizontal' size='large'", GEOPXOrientation.Horizontal, GEOPXSize.Large)]
    [InlineData("", GEOPXOrientation.Vertical, GEOPXSize.Default)]
    [InlineData("orientation='diagonal' size='huge'", GEOPXOrientation.Vertical, GEOPXSize.Default)]
    public void Parse_FallsBackToTheDefaultLayout(string attributes, GEOPXOrientation orientation, GEOPXSize size)
    {
        var container = (GEOPXContainer)GEOPXParser.FromString("<geopx><container " + attributes + " /></geopx>").Parse().Single();
        Assert.Equal(orientation, container.Orientation);
        Assert.Equal(size, container.Size);
    }

    [Fact]
    public void TypeConversionService_ConvertsOnlyRegisteredTypes()
    {
        TypeConversionService.registerTypeProperty("test.Custom", p => "custom");
        Assert.Equal("custom", TypeConversionService.convert("test.Custom", (Property)null));
        Assert.Null(TypeConversionService.convert("test.Unknown", (Property)null));
    }
}

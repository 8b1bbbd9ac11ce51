using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace UBoardRecorder.AutoUpdater
{
    /// <summary>
    /// FinishAnimation.xaml 的交互逻辑
    /// </summary>
    public partial class FinishAnimation : UserControl
    {
        /// <summary>
        /// Radius of the circle drawn by EllipsePath; the XAML binds both RadiusX and RadiusY to
        /// it.
        /// </summary>
        public static readonly DependencyProperty EllipseRadiusProperty = DependencyProperty.Register("EllipseRadius", typeof(double), typeof(FinishAnimation));
        public double EllipseRadius
        {
            get { return (double)GetValue(EllipseRadiusProperty); }
            // Setting the radius through this property also moves the centre to (r, r), so the
            // circle touches the top and left edges. For example, radius 50 gives centre (50, 50)
            // inside a 100 by 100 box.
            private set
            {
                SetValue(EllipseRadiusProperty, value);
                EllipseCenter = new Point(value, value);
            }
        }
        public static readonly DependencyProperty EllipseCenterProperty = DependencyProperty.Register("EllipseCenter", typeof(Point), typeof(FinishAnimation));
        public Point EllipseCenter
        {
            get { return (Point)GetValue(EllipseCenterProperty); }
            private set { SetValue(EllipseCenterProperty, value); }
        }

        public FinishAnimation()
        {
            InitializeComponent();
            // The EllipseGeometry bindings in the XAML resolve against this control's own
            // properties.
            DataContext = this;
            // The circle fills the grid's width as the animation grows it.
            RootGrid.SizeChanged += (sender, e) => EllipseRadius = e.NewSize.Width / 2;
            // Loaded can fire again when the control is re-added to the tree, which restarts the
            // animation.
            Loaded += (sender, e) =>
            {
                BeginAnimation();
            };
        }

        void BeginAnimation()
        {
            // Passing null removes any earlier animation, so the Width, Height and Opacity reads
            // below return base values and not the last run's end values.
            RootGrid.BeginAnimation(WidthProperty, null);
            RootGrid.BeginAnimation(HeightProperty, null);
            RootGrid.BeginAnimation(OpacityProperty, null);
            Img.BeginAnimation(OpacityProperty, null);
            Img.BeginAnimation(WidthProperty, null);
            Img.BeginAnimation(HeightProperty, null);

            // BackEase overshoots past its target before settling, and a larger Amplitude gives a
            // larger overshoot.
            BackEase toEase = new BackEase(){EasingMode = EasingMode.EaseInOut, Amplitude = 2};
            BackEase toMaxEase = new BackEase(){EasingMode = EasingMode.EaseOut, Amplitude = 0.8};
            BackEase scaleEase = new BackEase(){EasingMode = EasingMode.EaseInOut, Amplitude = 1};

            TimeSpan timeTo = TimeSpan.FromSeconds(0.8);
            TimeSpan timeToMax = TimeSpan.FromSeconds(0.4);
            TimeSpan timeScale = TimeSpan.FromSeconds(0.2);
            TimeSpan timeScaleStart = TimeSpan.FromSeconds(1);


            DoubleAnimation fadeIn = new DoubleAnimation()
            {
                From = RootGrid.Opacity, To = 1, Duration = TimeSpan.FromSeconds(0.3)
            };

            // Width and Height both animate from RootGrid.Width, so the grid stays square and its
            // Height value is ignored.
            DoubleAnimation to = new DoubleAnimation()
            {
                From = (RootGrid.Width / 3), To = (RootGrid.Width / 2), Duration = timeTo, EasingFunction = toEase
            };
            DoubleAnimation to1 = new DoubleAnimation()
            {
                From = (RootGrid.Width / 3), To = (RootGrid.Width / 2), Duration = timeTo, EasingFunction = toEase
            };

            // This starts at timeTo, where "to" ends, and carries on from W/2 to W. With W = 300,
            // the grid grows 100 to 150 over 0 to 0.8 s, then 150 to 300 over 0.8 to 1.2 s.
            DoubleAnimation toMax = new DoubleAnimation()
            {
                From = (RootGrid.Width / 2), To = RootGrid.Width, Duration = timeToMax,
                BeginTime = timeTo, EasingFunction = toMaxEase
            };
            DoubleAnimation toMax1 = new DoubleAnimation()
            {
                From = (RootGrid.Width / 2), To = RootGrid.Width, Duration = timeToMax,
                BeginTime = timeTo, EasingFunction = toMaxEase
            };

            // Fades the image in, starting while toMax is still running (1.0 s against 1.2 s).
            DoubleAnimation scale = new DoubleAnimation()
            {
                From = Img.Opacity, To = 1, Duration = timeScale, BeginTime = timeScaleStart
            };
            // The image shrinks to three fifths of its width, e.g. 100 to 60, over 0.2 s.
            DoubleAnimation scale1 = new DoubleAnimation()
            {
                From = Img.Width, To = Img.Width * 3 / 5, Duration = timeScale,
                BeginTime = timeScaleStart, EasingFunction = scaleEase
            };
            DoubleAnimation scale2 = new DoubleAnimation()
            {
                From = Img.Width, To = Img.Width * 3 / 5, Duration = timeScale,
                BeginTime = timeScaleStart, EasingFunction = scaleEase
            };

            Storyboard.SetTarget(fadeIn, RootGrid);
            Storyboard.SetTargetProperty(fadeIn, new PropertyPath(OpacityProperty));

            Storyboard.SetTarget(to, RootGrid);
            Storyboard.SetTargetProperty(to, new PropertyPath(WidthProperty));
            Storyboard.SetTarget(to1, RootGrid);
            Storyboard.SetTargetProperty(to1, new PropertyPath(HeightProperty));

            Storyboard.SetTarget(toMax, RootGrid);
            Storyboard.SetTargetProperty(toMax, new PropertyPath(WidthProperty));
            Storyboard.SetTarget(toMax1, RootGrid);
            Storyboard.SetTargetProperty(toMax1, new PropertyPath(HeightProperty));

            Storyboard.SetTarget(scale, Img);
            Storyboard.SetTargetProperty(scale, new PropertyPath(OpacityProperty));
            Storyboard.SetTarget(scale1, Img);
            Storyboard.SetTargetProperty(scale1, new PropertyPath(WidthProperty));
            Storyboard.SetTarget(scale2, Img);
            Storyboard.SetTargetProperty(scale2, new PropertyPath(HeightProperty));

            Storyboard storyboard = new Storyboard();
            storyboard.Children.Add(fadeIn);

            storyboard.Children.Add(to);
            storyboard.Children.Add(to1);
            storyboard.Children.Add(toMax);
            storyboard.Children.Add(toMax1);

            storyboard.Children.Add(scale1);
            storyboard.Children.Add(scale2);
            storyboard.Children.Add(scale);

            // Every child time above is measured after this 0.7 s delay, so the whole animation
            // ends at 1.9 s.
            storyboard.BeginTime = TimeSpan.FromSeconds(0.7);

            storyboard.Begin();
        }

    }
}

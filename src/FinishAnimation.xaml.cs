/*
 * Plays a one-shot completion animation: a square grid fades in and grows to its full width in two
 * eased stages, a circle's radius and center follow the grid's size, and an image fades in and
 * shrinks near the end. The Loaded handler calls BeginAnimation, which first drops any running
 * animations and then builds a single storyboard from sizes read at that moment. EllipseRadius and
 * EllipseCenter can be set only from inside the control, and the control is its own data context,
 * so it can bind to them.
 */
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
        public static readonly DependencyProperty EllipseRadiusProperty = DependencyProperty.Register("EllipseRadius", typeof(double), typeof(FinishAnimation));
        public double EllipseRadius
        {
            get { return (double)GetValue(EllipseRadiusProperty); }
            // Setting the radius also moves the center to (r, r), so the circle touches the top
            // and left edges of a 2r box; with r = 75 the center is (75, 75).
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
            DataContext = this;
            // The circle fills the grid's width as the animation grows it.
            RootGrid.SizeChanged += (sender, e) => EllipseRadius = e.NewSize.Width / 2;
            // Loaded can fire again when the control re-enters the visual tree, and each time it
            // restarts the animation.
            Loaded += (sender, e) =>
            {
                BeginAnimation();
            };
        }

        void BeginAnimation()
        {
            // Passing null removes any animation on each property, so the Opacity and Width values
            // read below are base values and not leftovers from an earlier run; without this a
            // rerun would start from the last frame.
            RootGrid.BeginAnimation(WidthProperty, null);
            RootGrid.BeginAnimation(HeightProperty, null);
            RootGrid.BeginAnimation(OpacityProperty, null);
            Img.BeginAnimation(OpacityProperty, null);
            Img.BeginAnimation(WidthProperty, null);
            Img.BeginAnimation(HeightProperty, null);

            // BackEase pulls a value back past its start or overshoots its end. EaseInOut does
            // both for the first growth, EaseOut only overshoots the final size, and a larger
            // Amplitude gives a bigger swing.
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

            // The grid starts at a third of its width and reaches half. Both this and toHeight use
            // Width, so the grid stays square and the circle sized from its width fits it.
            DoubleAnimation toWidth = new DoubleAnimation()
            {
                From = (RootGrid.Width / 3), To = (RootGrid.Width / 2), Duration = timeTo, EasingFunction = toEase
            };
            DoubleAnimation toHeight = new DoubleAnimation()
            {
                From = (RootGrid.Width / 3), To = (RootGrid.Width / 2), Duration = timeTo, EasingFunction = toEase
            };

            // This starts at timeTo, where toWidth ends, and carries on from W/2 to W. With W = 300,
            // the grid grows 100 to 150 over 0 to 0.8 s, then 150 to 300 over 0.8 to 1.2 s.
            DoubleAnimation toMaxWidth = new DoubleAnimation()
            {
                From = (RootGrid.Width / 2), To = RootGrid.Width, Duration = timeToMax,
                BeginTime = timeTo, EasingFunction = toMaxEase
            };
            DoubleAnimation toMaxHeight = new DoubleAnimation()
            {
                From = (RootGrid.Width / 2), To = RootGrid.Width, Duration = timeToMax,
                BeginTime = timeTo, EasingFunction = toMaxEase
            };

            // Fades the image in, starting while toMaxWidth is still running (1.0 s against 1.2 s).
            DoubleAnimation fadeInImg = new DoubleAnimation()
            {
                From = Img.Opacity, To = 1, Duration = timeScale, BeginTime = timeScaleStart
            };
            // Both image dimensions come from Img.Width, so the image ends square at three fifths
            // of that width: 100 shrinks to 60 between 1.0 and 1.2 s of the storyboard.
            DoubleAnimation scaleWidth = new DoubleAnimation()
            {
                From = Img.Width, To = Img.Width * 3 / 5, Duration = timeScale,
                BeginTime = timeScaleStart, EasingFunction = scaleEase
            };
            DoubleAnimation scaleHeight = new DoubleAnimation()
            {
                From = Img.Width, To = Img.Width * 3 / 5, Duration = timeScale,
                BeginTime = timeScaleStart, EasingFunction = scaleEase
            };

            // Each storyboard child needs an explicit target and property path; here each
            // animation is tied to the element instance directly, not to a name.
            Storyboard.SetTarget(fadeIn, RootGrid);
            Storyboard.SetTargetProperty(fadeIn, new PropertyPath(OpacityProperty));

            Storyboard.SetTarget(toWidth, RootGrid);
            Storyboard.SetTargetProperty(toWidth, new PropertyPath(WidthProperty));
            Storyboard.SetTarget(toHeight, RootGrid);
            Storyboard.SetTargetProperty(toHeight, new PropertyPath(HeightProperty));

            Storyboard.SetTarget(toMaxWidth, RootGrid);
            Storyboard.SetTargetProperty(toMaxWidth, new PropertyPath(WidthProperty));
            Storyboard.SetTarget(toMaxHeight, RootGrid);
            Storyboard.SetTargetProperty(toMaxHeight, new PropertyPath(HeightProperty));

            Storyboard.SetTarget(fadeInImg, Img);
            Storyboard.SetTargetProperty(fadeInImg, new PropertyPath(OpacityProperty));
            Storyboard.SetTarget(scaleWidth, Img);
            Storyboard.SetTargetProperty(scaleWidth, new PropertyPath(WidthProperty));
            Storyboard.SetTarget(scaleHeight, Img);
            Storyboard.SetTargetProperty(scaleHeight, new PropertyPath(HeightProperty));

            Storyboard storyboard = new Storyboard();
            storyboard.Children.Add(fadeIn);

            storyboard.Children.Add(toWidth);
            storyboard.Children.Add(toHeight);
            storyboard.Children.Add(toMaxWidth);
            storyboard.Children.Add(toMaxHeight);

            storyboard.Children.Add(scaleWidth);
            storyboard.Children.Add(scaleHeight);
            storyboard.Children.Add(fadeInImg);

            // This delays every child by 0.7 s after Begin. On screen the grid fades in from 0.7
            // to 1.0 s, grows from 0.7 to 1.5 s and reaches full size at 1.9 s, and the image
            // changes from 1.7 to 1.9 s.
            storyboard.BeginTime = TimeSpan.FromSeconds(0.7);

            storyboard.Begin();
        }

    }
}

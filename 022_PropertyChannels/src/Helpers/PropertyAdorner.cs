using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace PropertyChannels.Helpers
{
    /// <summary>
    /// A convenience class for creating UIElement adorners
    /// </summary>
    public class PropertyAdorner : Adorner
    {
        /// <summary>
        /// Enums used to define a 'relative origin' on a UIElement
        /// </summary>
        public enum ERelativeOrigin
        {
            Manual,
            TopLeft,
            TopCenter,
            TopRight,
            BottomLeft,
            BottomCenter,
            BottomRight,
            LeftCenter,
            RightCenter,
            Center
        }

        private Control _child = null;
        private Point _adornerOffsetAdjustment;
        private ERelativeOrigin _adornedElementOrigin;
        private ERelativeOrigin _adornerOrigin;
        private Point _positionDelta;
        private UIElement _adornedUIElement;
        private UIElement _locationElement = null;

        /// <summary>
        /// Constructor using default options
        /// </summary>
        /// <param name="adornedElement">UIElement to which the current component will be bound</param>
        /// <param name="locationElement">UIElement relative to which the adorner is positioned</param>
        public PropertyAdorner(UIElement adornedElement, UIElement locationElement) : base(adornedElement)
        {
            _adornedUIElement = adornedElement;
            _locationElement = locationElement;

            // Default: the adorner's top-right corner is placed on the location element's
            // bottom-left corner.
            _adornedElementOrigin = ERelativeOrigin.BottomLeft;
            _adornerOrigin = ERelativeOrigin.TopRight;

            _positionDelta = new Point(0, 0);
            _adornerOffsetAdjustment = new Point(0, 0);
        }

        /// <summary>
        /// Constructor using default options
        /// </summary>
        /// <param name="adornedElement">UIElement to which the current component will be bound</param>
        /// <param name="locationElement">UIElement relative to which the adorner is positioned</param>
        /// <param name="adornerControl">Control to be added to the current adorner</param>
        public PropertyAdorner(UIElement adornedElement, UIElement locationElement, Control adornerControl) : base(adornedElement)
        {
            _adornedUIElement = adornedElement;
            _locationElement = locationElement;
            Child = adornerControl;

            // With a child given, the default lines up both bottom-right corners.
            _adornedElementOrigin = ERelativeOrigin.BottomRight;
            _adornerOrigin = ERelativeOrigin.BottomRight;

            _positionDelta = new Point(0, 0);
            _adornerOffsetAdjustment = new Point(0, 0);
        }

        /// <summary>
        /// Constructor for specifying all construction options, except positionDelta and adornerOffsetAdjustment
        /// </summary>
        /// <param name="adornedElement">UIElement to which the current component will be bound</param>
        /// <param name="locationElement">UIElement relative to which the adorner is positioned</param>
        /// <param name="adornerControl">Control to be added to the current adorner</param>
        /// <param name="adornedElementOrigin">Position where the adorned control will be positioned</param>
        /// <param name="adornerOrigin">Position where the adorner control will be positioned</param>
        public PropertyAdorner(UIElement adornedElement, UIElement locationElement, Control adornerControl,
                            ERelativeOrigin adornedElementOrigin, ERelativeOrigin adornerOrigin)
            : base(adornedElement)
        {
            _adornedUIElement = adornedElement;
            _locationElement = locationElement;
            Child = adornerControl;
            _adornedElementOrigin = adornedElementOrigin;
            _adornerOrigin = adornerOrigin;

            _positionDelta = new Point(0, 0);
            _adornerOffsetAdjustment = new Point(0, 0);
        }

        /// <summary>
        /// Constructor for specifying all construction options, except adornerOffsetAdjustment
        /// </summary>
        /// <param name="adornedElement">UIElement to which the current component will be bound</param>
        /// <param name="locationElement">UIElement relative to which the adorner is positioned</param>
        /// <param name="adornerControl">Control to be added to the current adorner</param>
        /// <param name="adornedElementOrigin">Position where the adorned control will be positioned</param>
        /// <param name="adornerOrigin">Position where the adorner control will be positioned</param>
        /// <param name="positionDelta">Delta point which contains X and Y values which influence the position of the current adorner</param>
        public PropertyAdorner(UIElement adornedElement, UIElement locationElement, Control adornerControl,
                            ERelativeOrigin adornedElementOrigin, ERelativeOrigin adornerOrigin, Point positionDelta)
            : base(adornedElement)
        {
            _adornedUIElement = adornedElement;
            _locationElement = locationElement;
            Child = adornerControl;
            _adornedElementOrigin = adornedElementOrigin;
            _adornerOrigin = adornerOrigin;

            _positionDelta = positionDelta;
            _adornerOffsetAdjustment = new Point(0, 0);
        }

        /// <summary>
        /// Always reports one child, so Child must be set before the adorner is measured, arranged
        /// or rendered.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index != 0)
                throw new ArgumentOutOfRangeException();
            return _child;
        }

        /// <summary>
        /// The adorner sizes itself to the child's desired size and ignores the adorned element's
        /// size.
        /// </summary>
        protected override System.Windows.Size MeasureOverride(System.Windows.Size constraint)
        {
            _child.Measure(constraint);
            return _child.DesiredSize;
        }

        protected override System.Windows.Size ArrangeOverride(System.Windows.Size finalSize)
        {
            // The child is placed at the computed offset within the adorned element's coordinate
            // space, and is given the whole final size.
            _child.Arrange(new Rect(AdornerRelativePosition(), finalSize));
            return new System.Windows.Size(_child.ActualWidth, _child.ActualHeight);
        }

        /// <summary>
        /// AdornerOffsetAdjustment is applied as an extra translation after layout, so changing it
        /// moves the adorner without a new arrange pass.
        /// </summary>
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            GeneralTransformGroup result = new GeneralTransformGroup();
            result.Children.Add(base.GetDesiredTransform(transform));
            result.Children.Add(new TranslateTransform(_adornerOffsetAdjustment.X, _adornerOffsetAdjustment.Y));
            return result;
        }

        /// <summary>
        /// Returns the relative position of the current adorner in regards to the adorned element
        /// </summary>
        protected Point AdornerRelativePosition()
        {
            // get the element origin position of AdornedElement and then compute its position on LocationElement
            Point aePos = GetElementOrigin(_locationElement, AdornedElementOrigin);
            Point posAdornedPosOnLocation = _locationElement.TranslatePoint(aePos, _adornedUIElement);

            // get the element origin position of AdornerControl
            Point adPos = PropertyAdorner.GetElementOrigin(_child, AdornerOrigin);

            // Compute the difference between these two points to get the adorner's effective position
            posAdornedPosOnLocation.X = posAdornedPosOnLocation.X - (adPos.X - PositionDelta.X);
            posAdornedPosOnLocation.Y = posAdornedPosOnLocation.Y - (adPos.Y - PositionDelta.Y);

            return posAdornedPosOnLocation;
        }

        /// <summary>
        /// Control to be added to the current adorner
        /// </summary>
        public Control Child
        {
            get { return _child; }
            // The old child is detached from the visual tree before the new one is attached, so a
            // control is never parented twice by this adorner.
            set
            {
                if (_child != null)
                    RemoveVisualChild(_child);
                _child = value;
                if (_child != null)
                    AddVisualChild(_child);
            }
        }

        /// <summary>
        /// Coordinates by which the adorner control can be offset (usually for animation reasons)
        /// </summary>
        public Point AdornerOffsetAdjustment
        {
            get
            {
                return _adornerOffsetAdjustment;
            }
            set
            {
                _adornerOffsetAdjustment = value;
                UpdatePosition();
            }
        }

        /// <summary>
        /// Position where the adorned element will be positioned
        /// </summary>
        public ERelativeOrigin AdornedElementOrigin
        {
            get
            {
                return _adornedElementOrigin;
            }
            set
            {
                _adornedElementOrigin = value;
                UpdatePosition();
            }
        }

        /// <summary>
        /// Position where the adorner control will be positioned
        /// </summary>
        public ERelativeOrigin AdornerOrigin
        {
            get
            {
                return _adornerOrigin;
            }
            set
            {
                _adornerOrigin = value;
                UpdatePosition();
            }
        }

        /// <summary>
        /// Delta point which influences the position of the adorner control
        /// </summary>
        public Point PositionDelta
        {
            get
            {
                return _positionDelta;
            }
            set
            {
                _positionDelta = value;
                UpdatePosition();
            }
        }

        /// <summary>
        /// The original element to which the the current adorner will be bound
        /// </summary>
        public UIElement AdornedUIElement
        {
            get
            {
                return _adornedUIElement;
            }
            set
            {
                _adornedUIElement = value;
                UpdatePosition();
            }
        }

        /// <summary>
        /// The control to which the AdornedElement's origin and position will be relative
        /// </summary>
        public UIElement LocationElement
        {
            get
            {
                return _locationElement;
            }
            set
            {
                _locationElement = value;
                UpdatePosition();
            }
        }

        /// <summary>
        /// Tells the Adorner to recalculate its position relative to the adorned element
        /// </summary>
        private void UpdatePosition()
        {
            // Parent is null until the adorner is added to a layer. Changes made before that are
            // simply picked up at the first layout.
            AdornerLayer parentAdornerLayer = (AdornerLayer)this.Parent;
            if (parentAdornerLayer != null)
            {
                parentAdornerLayer.Update(AdornedUIElement);
            }
        }

        /// <summary>
        /// Removes all adorners from a control
        /// </summary>
        /// <param name="adornedControl">Control which the adorner is removed from</param>
        public static void RemovePropertyAdorner(UIElement adornedControl)
        {
            // GetAdornerLayer returns null when the control has no adorner layer above it, and
            // that case is not handled here. This also removes adorners of every type, not only
            // PropertyAdorner.
            AdornerLayer aLayer = AdornerLayer.GetAdornerLayer(adornedControl);
            Adorner[] adorners = aLayer.GetAdorners(adornedControl);
            if (adorners != null)
            {
                foreach (Adorner ad in adorners)
                    aLayer.Remove(ad);
            }
        }

        /// <summary>
        /// Returns a Point object containing X and Y coordinates relative to the element indicated by a relative origin
        /// </summary>
        /// <param name="relativeOrigin">Enum value which describes the origin identity</param>
        /// <param name="element">Element which the origin identifies</param>
        public static Point GetElementOrigin(UIElement element, ERelativeOrigin relativeOrigin)
        {
            // A null element, or Manual or any other unlisted value, yields (0,0), the top-left
            // corner. RenderSize is zero until the element has been laid out.
            if (element != null)
            {
                switch (relativeOrigin)
                {
                    case ERelativeOrigin.BottomCenter:
                        return new Point(element.RenderSize.Width / 2, element.RenderSize.Height);

                    case ERelativeOrigin.BottomLeft:
                        return new Point(0, element.RenderSize.Height);

                    case ERelativeOrigin.BottomRight:
                        return new Point(element.RenderSize.Width, element.RenderSize.Height);

                    case ERelativeOrigin.TopCenter:
                        return new Point(element.RenderSize.Width / 2, 0);

                    case ERelativeOrigin.TopLeft:
                        return new Point(0, 0);

                    case ERelativeOrigin.TopRight:
                        return new Point(element.RenderSize.Width, 0);

                    case ERelativeOrigin.LeftCenter:
                        return new Point(0, element.RenderSize.Height / 2);

                    case ERelativeOrigin.RightCenter:
                        return new Point(element.RenderSize.Width, element.RenderSize.Height / 2);

                    case ERelativeOrigin.Center:
                        return new Point(element.RenderSize.Width / 2, element.RenderSize.Height / 2);
                }
            }

            return new Point(0, 0);
        }
    }

}

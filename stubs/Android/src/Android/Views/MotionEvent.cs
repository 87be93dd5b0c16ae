// Stand-in for the Android host: android.view.MotionEvent, one touch event with the location of every
// finger that is down, in pixels of the view that receives it.
namespace Android.Views
{
    public sealed class MotionEvent
    {
        private readonly (int Id, float X, float Y)[] _pointers;

        internal MotionEvent(MotionEventActions actionMasked, int actionIndex, (int Id, float X, float Y)[] pointers)
        {
            ActionMasked = actionMasked;
            ActionIndex = actionIndex;
            _pointers = pointers;
        }

        public MotionEventActions ActionMasked { get; }

        /// <summary>The index of the finger that went down or up (for Down, PointerDown, Up, PointerUp).</summary>
        public int ActionIndex { get; }

        public int PointerCount => _pointers.Length;

        public int GetPointerId(int pointerIndex) => _pointers[pointerIndex].Id;

        public float GetX(int pointerIndex) => _pointers[pointerIndex].X;

        public float GetY(int pointerIndex) => _pointers[pointerIndex].Y;
    }
}

/*
 * Feeds a fixed list of already-created fragments to a ViewPager. Count is the list size, and
 * GetItem returns the stored instance at that position, so the same fragment objects are handed
 * out instead of new ones.
 */
using Android.Support.V4.App;
using Java.Interop;
using Android.Runtime;
using Java.Lang;
using System;

namespace slidingTap.taps
{
    class myPagerAdabter : Android.Support.V4.App.FragmentPagerAdapter
    {
        private JavaList<Fragment> fragments;
        public myPagerAdabter(FragmentManager fm, JavaList<Fragment> fragments) : base(fm)
        {
            this.fragments = fragments;
        }

        public override int Count
        {
            get
            {
                return fragments.Size();
            }
        }

         
       
        public override Fragment GetItem(int position)
        {
            return fragments[position];
        }

        public override int GetItemPosition(Java.Lang.Object @object)
        {
            // Every fragment is treated as changed and recreated when the adapter is notified.
            return PositionNone;
        }
    }
}

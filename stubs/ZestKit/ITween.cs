// Stand-in for the Prime31 ZestKit tween plug-in: the tween handle the scripts chain calls on.
using System;

namespace Prime31.ZestKit
{
    public interface ITween<T>
    {
        ITween<T> setEaseType(EaseType easeType);

        ITween<T> setCompletionHandler(Action<ITween<T>> completionHandler);

        void start();

        void pause();

        void resume();
    }
}

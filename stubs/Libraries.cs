// Stand-ins for TextMeshPro (TMPro), UniRx and the Firebase Unity SDK (Firebase.Analytics).
// UniRx's ReactiveProperty is built on System.Reactive; the analytics stand-in records each event.
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : Graphic
    {
        [SerializeField] private string m_text = string.Empty;

        public string text { get => m_text; set => m_text = value; }

        public float alpha
        {
            get => color.a;
            set => color.a = value;
        }

        public void SetText(string sourceText) => m_text = sourceText;
    }

    public sealed class TextMeshProUGUI : TMP_Text { }
}

namespace UniRx
{
    /// <summary>
    /// A value that publishes its changes: a new subscriber gets the current value at once (once one
    /// was given), and setting the same value again publishes nothing.
    /// </summary>
    public class ReactiveProperty<T> : IObservable<T>, IDisposable
    {
        private readonly BehaviorSubject<T> subject;
        private bool hasValue;

        public ReactiveProperty() : this(default)
        {
            hasValue = false;
        }

        public ReactiveProperty(T initialValue)
        {
            subject = new BehaviorSubject<T>(initialValue);
            hasValue = true;
        }

        public T Value
        {
            get => subject.Value;
            set
            {
                if (hasValue && EqualityComparer<T>.Default.Equals(subject.Value, value)) return;
                hasValue = true;
                subject.OnNext(value);
            }
        }

        public IDisposable Subscribe(IObserver<T> observer) => hasValue ? subject.Subscribe(observer) : subject.Skip(1).Subscribe(observer);

        public void Dispose() => subject.Dispose();
    }
}

namespace Firebase.Analytics
{
    public sealed class Parameter
    {
        public string Name { get; }
        public string Value { get; }

        public Parameter(string parameterName, string parameterValue)
        {
            Name = parameterName;
            Value = parameterValue;
        }
    }

    /// <summary>Records every event and user property instead of sending them.</summary>
    public static class FirebaseAnalytics
    {
        public const string EventLogin = "login";

        public static readonly List<(string Name, Parameter[] Parameters)> LoggedEvents = new List<(string, Parameter[])>();
        public static readonly Dictionary<string, string> UserProperties = new Dictionary<string, string>();

        public static void LogEvent(string name) => LoggedEvents.Add((name, new Parameter[0]));

        public static void LogEvent(string name, params Parameter[] parameters) => LoggedEvents.Add((name, parameters));

        public static void SetUserProperty(string name, string property) => UserProperties[name] = property;
    }
}

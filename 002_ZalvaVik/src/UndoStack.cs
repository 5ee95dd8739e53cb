using System;
using System.Collections.Generic;

namespace ZalvaVik {
    /// <summary>
    /// Ring buffer of snapshots; bottomIndex is the oldest reachable slot, topIndex the end of redo
    /// history, nowIndex the current slot, all kept in [0, capacity).
    /// </summary>
    class UndoStack<T> where T : class, new() {

        private T[] datas;
        private int nowIndex;
        private int bottomIndex;
        private int topIndex;

        private readonly int _capacity;

        public UndoStack(int capacity) {
            if (capacity < 1)
                throw new ArgumentException("capacityは1以上の整数である必要があります。", "capacity");

            this.datas = new T[capacity];
            this.nowIndex = this.bottomIndex = this.topIndex = 0;
            for (int i = 0; i < capacity; i++)
                this.datas[i] = new T();
            this._capacity = capacity;
        }

        public int Capacity { get { return this._capacity; } }

        /// <summary>
        /// 現在のデータを保存して、次に進めます。
        /// </summary>
        public void Do(T item) {
            this.datas[this.nowIndex] = item;
            this.nowIndex = (this.nowIndex + 1) % this._capacity;
            // When the write position catches up with the oldest slot, the oldest snapshot is
            // dropped; e.g. capacity 3 leaves at most 2 undo steps.
            if (this.bottomIndex == this.nowIndex) this.bottomIndex = (this.bottomIndex + 1) % this._capacity;
            // Any new step discards the redo history.
            this.topIndex = this.nowIndex;
        }

        /// <summary>
        /// 現在のデータを保存せずそのまま次に進めます。
        /// </summary>
        public void Do() {
            this.nowIndex = (this.nowIndex + 1) % this._capacity;
            if (this.bottomIndex == this.nowIndex) this.bottomIndex = (this.bottomIndex + 1) % this._capacity;
            this.topIndex = this.nowIndex;
        }

        /// <summary>
        /// 一つ前のデータに戻り、そのデータを返します。もし1つ前が存在しない場合はnullが返されます。
        /// </summary>
        public T Undo() {
            if (this.nowIndex == this.bottomIndex) return null;
            // Adding capacity before subtracting keeps the index non-negative; e.g. nowIndex 0,
            // capacity 5 gives 4.
            this.nowIndex = (this.nowIndex + this._capacity - 1) % this._capacity;
            return this.datas[this.nowIndex];
        }

        /// <summary>
        /// 一つ後のデータがあれば、そのデータを返します。もし次が存在しない場合はnullが返されます。
        /// </summary>
        public T Redo() {
            if (this.nowIndex == this.topIndex) return null;
            // Redo returns the slot being left, not the one arrived at, so it pairs with the
            // snapshot Undo returned.
            var r = this.datas[this.nowIndex];
            this.nowIndex = (this.nowIndex + 1) % this._capacity;
            return r;
        }

        /// <summary>
        /// 現在のデータを取得したり、上書きます。ただし、取得した場合であっても、そのデータは「前」のデータとは扱われません。
        /// </summary>
        public T Current {
            get {
                // Reading or writing Current also truncates redo history, so CanRedo becomes false
                // afterwards.
                this.topIndex = this.nowIndex;
                return this.datas[this.nowIndex];
            }
            set {
                this.topIndex = this.nowIndex;
                this.datas[this.nowIndex] = value;

            }
        }

        public bool CanUndo { get { return this.nowIndex != this.bottomIndex; } }

        public bool CanRedo { get { return this.nowIndex != this.topIndex; } }

        /// <summary>
        /// 状態を破棄して初期化します。
        /// </summary>
        public void Reset() {
            this.nowIndex = this.bottomIndex = this.topIndex = 0;
            this.datas[0] = new T();
        }

        public IEnumerable<string> Source {
            get {
                yield return string.Format("{0}-{1},{2},", bottomIndex, topIndex, nowIndex);
                // Walks from oldest to top, wrapping at capacity; the slot at topIndex itself is
                // not listed.
                for (var i = bottomIndex; i != topIndex; i = (i + 1) % this._capacity) {
                    yield return (i == nowIndex ? "●" : "○") + datas[i];
                }
            }
        }
    }
}

/*
 * The native DSP routines that DspApi (src/) binds with DllImport. gcc builds this file into
 * libdspnative.so as part of DataAnalysis.csproj's build.
 *
 * Every routine works on a dsp_struct and returns 0 on success or a negative value for an
 * argument it refuses. complex = 1 means data holds interleaved (real, imaginary) doubles and
 * points counts the pairs. alloc counts the doubles the native side owns: 0 marks a buffer
 * borrowed from the caller, which is never freed here.
 */
#define _XOPEN_SOURCE 600 /* j0, j1, y0 and y1 of math.h */
#include <stdlib.h>
#include <string.h>
#include <math.h>

#define DSP_PI 3.14159265358979323846

/* Matches the C# struct dsp_struct (src/dsp_struct.cs) field for field. */
typedef struct dsp_struct
{
    int alloc;
    double len;        /* the point spacing */
    double *data;
    int points;
    int complex;
    void *extra;
} dsp_struct;

/* Dsp.WindowType and ScaleTypes values */
enum { WIN_RECTANGULAR = 0, WIN_BARTLETT, WIN_HANNING, WIN_HAMMING, WIN_BLACKMAN };
enum { SCALE_NARROW = 0, SCALE_WIDE, SCALE_FIXED };

static int width(const dsp_struct *in)
{
    return in->complex ? 2 : 1;
}

static int valid(const dsp_struct *in)
{
    return in != NULL && in->data != NULL && in->points > 0;
}

static int is_power_of_two(int n)
{
    return n > 0 && (n & (n - 1)) == 0;
}

/* Hands the record a natively allocated buffer, freeing the one it owned before. */
static void set_data(dsp_struct *in, double *data, int points, int complex)
{
    if (in->alloc > 0)
        free(in->data);
    in->data = data;
    in->points = points;
    in->complex = complex;
    in->alloc = points * (complex ? 2 : 1);
}

/* Allocates the result of a statistics routine: one value, real or complex. */
static double *one_value(dsp_struct *result, int complex)
{
    double *value;
    if (result == NULL)
        return NULL;
    value = calloc(2, sizeof(double));
    if (value != NULL)
        set_data(result, value, 1, complex);
    return value;
}

/* Rotates the points left by shift: point i takes the value of point (i + shift) mod points. */
static int rotate(dsp_struct *in, int shift)
{
    int i, w = width(in), n = in->points;
    double *copy = malloc(sizeof(double) * n * w);
    if (copy == NULL)
        return -1;
    memcpy(copy, in->data, sizeof(double) * n * w);
    for (i = 0; i < n; i++)
        memcpy(in->data + i * w, copy + ((i + shift) % n) * w, sizeof(double) * w);
    free(copy);
    return 0;
}

int dsp_destroy(dsp_struct *in)
{
    if (in == NULL)
        return -1;
    if (in->alloc > 0)
        free(in->data);
    in->data = NULL;
    in->alloc = 0;
    return 0;
}

int dspi_swap_halves(dsp_struct *in)
{
    if (!valid(in))
        return -1;
    return rotate(in, in->points / 2);
}

int dspi_rev(dsp_struct *in)
{
    int i, c, w;
    if (!valid(in))
        return -1;
    w = width(in);
    for (i = 0; i < in->points / 2; i++)
    {
        for (c = 0; c < w; c++)
        {
            double *a = in->data + i * w + c, *b = in->data + (in->points - 1 - i) * w + c;
            double t = *a;
            *a = *b;
            *b = t;
        }
    }
    return 0;
}

int dspi_conj(dsp_struct *in)
{
    int i;
    if (!valid(in))
        return -1;
    if (in->complex)
        for (i = 0; i < in->points; i++)
            in->data[2 * i + 1] = -in->data[2 * i + 1];
    return 0;
}

int dspi_scale(dsp_struct *in, double scale)
{
    int i;
    if (!valid(in))
        return -1;
    for (i = 0; i < in->points * width(in); i++)
        in->data[i] *= scale;
    return 0;
}

int dspi_zpad(dsp_struct *in, int length)
{
    double *padded;
    if (!valid(in) || length < in->points)
        return -1;
    padded = calloc((size_t)length * width(in), sizeof(double));
    if (padded == NULL)
        return -1;
    memcpy(padded, in->data, sizeof(double) * in->points * width(in));
    set_data(in, padded, length, in->complex);
    return 0;
}

/* Point j of a periodic window of length n, 1 at its peak j = n / 2. */
static double window_point(int window, int j, int n)
{
    double x = 2.0 * DSP_PI * j / n;
    switch (window)
    {
    case WIN_BARTLETT:
        return 1.0 - fabs(j - n / 2.0) / (n / 2.0);
    case WIN_HANNING:
        return 0.5 - 0.5 * cos(x);
    case WIN_HAMMING:
        return 0.54 - 0.46 * cos(x);
    case WIN_BLACKMAN:
        return 0.42 - 0.5 * cos(x) + 0.08 * cos(2.0 * x);
    default:
        return 1.0;
    }
}

/*
 * Multiplies the data by the window. winLength is the fraction (0 to 1) of the points that the
 * window's rising and falling halves cover, the points between them kept at the peak; the point
 * count itself also means the whole array. ScaleTypes: Fixed leaves the window's peak at 1,
 * Narrow scales it to a mean of 1 (a sine keeps its amplitude), Wide to a mean square of 1
 * (noise keeps its power). A shaped window leaves the result in swapped (zero-phase) order, so
 * that dspi_swap_halves, which the callers run next, gives it back in the input's order.
 */
int dspi_window2(dsp_struct *in, int window, int scaleType, double winLength)
{
    int i, c, n, w, covered;
    double fraction, sum = 0, sumSquares = 0, scale = 1;
    double *shape;
    if (!valid(in) || window < WIN_RECTANGULAR || window > WIN_BLACKMAN
        || scaleType < SCALE_NARROW || scaleType > SCALE_FIXED)
        return -1;
    n = in->points;
    w = width(in);
    fraction = winLength == n ? 1.0 : winLength;
    if (!(fraction >= 0 && fraction <= 1))
        return -1;
    covered = (int)(fraction * n + 0.5);
    shape = malloc(sizeof(double) * n);
    if (shape == NULL)
        return -1;
    for (i = 0; i < n; i++)
        shape[i] = 1.0;
    for (i = 0; i < covered; i++)
        shape[i <= covered / 2 ? i : n - covered + i] = window_point(window, i, covered);
    for (i = 0; i < n; i++)
    {
        sum += shape[i];
        sumSquares += shape[i] * shape[i];
    }
    if (scaleType == SCALE_NARROW)
        scale = sum > 0 ? n / sum : 0;
    else if (scaleType == SCALE_WIDE)
        scale = sumSquares > 0 ? sqrt(n / sumSquares) : 0;
    for (i = 0; scale != 0 && i < n; i++)
        for (c = 0; c < w; c++)
            in->data[i * w + c] *= shape[i] * scale;
    free(shape);
    if (scale == 0)
        return -1;
    return window == WIN_RECTANGULAR ? 0 : rotate(in, n - n / 2);
}

/* In-place radix-2 transform of n (a power of two) interleaved complex points. */
static void fft_radix2(double *d, int n, double sign)
{
    int i, j, k, m, bit;
    for (i = 1, j = 0; i < n; i++)
    {
        for (bit = n >> 1; j & bit; bit >>= 1)
            j ^= bit;
        j ^= bit;
        if (i < j)
        {
            double tr = d[2 * i], ti = d[2 * i + 1];
            d[2 * i] = d[2 * j];
            d[2 * i + 1] = d[2 * j + 1];
            d[2 * j] = tr;
            d[2 * j + 1] = ti;
        }
    }
    for (m = 2; m <= n; m <<= 1)
    {
        for (k = 0; k < m / 2; k++)
        {
            double a = sign * 2.0 * DSP_PI * k / m, wr = cos(a), wi = sin(a);
            for (i = k; i < n; i += m)
            {
                double *p = d + 2 * i, *q = d + 2 * (i + m / 2);
                double tr = wr * q[0] - wi * q[1], ti = wr * q[1] + wi * q[0];
                q[0] = p[0] - tr;
                q[1] = p[1] - ti;
                p[0] += tr;
                p[1] += ti;
            }
        }
    }
}

/* In-place direct transform of n interleaved complex points, any n. */
static int dft_direct(double *d, int n, double sign)
{
    int j, k;
    double *out = malloc(sizeof(double) * 2 * n);
    if (out == NULL)
        return -1;
    for (k = 0; k < n; k++)
    {
        double re = 0, im = 0;
        for (j = 0; j < n; j++)
        {
            double a = sign * 2.0 * DSP_PI * (double)(((long long)j * k) % n) / n;
            re += d[2 * j] * cos(a) - d[2 * j + 1] * sin(a);
            im += d[2 * j] * sin(a) + d[2 * j + 1] * cos(a);
        }
        out[2 * k] = re;
        out[2 * k + 1] = im;
    }
    memcpy(d, out, sizeof(double) * 2 * n);
    free(out);
    return 0;
}

/* dir 0: forward, the sum over e^-j divided by n; dir 1: inverse, the plain sum over e^+j. */
static int transform(double *d, int n, int dir)
{
    int i;
    if (dir != 0 && dir != 1)
        return -1;
    if (is_power_of_two(n))
        fft_radix2(d, n, dir == 0 ? -1.0 : 1.0);
    else if (dft_direct(d, n, dir == 0 ? -1.0 : 1.0) < 0)
        return -1;
    if (dir == 0)
        for (i = 0; i < 2 * n; i++)
            d[i] /= n;
    return 0;
}

int dspi_fft(dsp_struct *in, int dir)
{
    if (!valid(in) || !in->complex || !is_power_of_two(in->points))
        return -1;
    return transform(in->data, in->points, dir);
}

int dspi_dft(dsp_struct *in, int dir)
{
    if (!valid(in) || !in->complex)
        return -1;
    return transform(in->data, in->points, dir);
}

/* Real input of n points to its n / 2 + 1 first (complex) forward transform points. */
static int real_forward(dsp_struct *in, int powerOfTwo)
{
    int i, n;
    double *d;
    if (!valid(in) || in->complex || (powerOfTwo && !is_power_of_two(in->points)))
        return -1;
    n = in->points;
    d = calloc((size_t)2 * n, sizeof(double));
    if (d == NULL)
        return -1;
    for (i = 0; i < n; i++)
        d[2 * i] = in->data[i];
    transform(d, n, 0);
    set_data(in, d, n / 2 + 1, 1);
    return 0;
}

/* The inverse of real_forward: n / 2 + 1 complex points back to n real points. */
static int real_inverse(dsp_struct *in, int n)
{
    int i;
    double *d, *out;
    if (!valid(in) || !in->complex || n < 1 || n / 2 + 1 != in->points)
        return -1;
    d = malloc(sizeof(double) * 2 * n);
    out = malloc(sizeof(double) * n);
    if (d == NULL || out == NULL)
    {
        free(d);
        free(out);
        return -1;
    }
    for (i = 0; i < n; i++)
    {
        /* the points above n / 2 are the conjugates of those below */
        int k = i <= n / 2 ? i : n - i;
        d[2 * i] = in->data[2 * k];
        d[2 * i + 1] = i <= n / 2 ? in->data[2 * k + 1] : -in->data[2 * k + 1];
    }
    transform(d, n, 1);
    for (i = 0; i < n; i++)
        out[i] = d[2 * i];
    free(d);
    set_data(in, out, n, 0);
    return 0;
}

int dspi_rfft(dsp_struct *in)
{
    return real_forward(in, 1);
}

int dspi_rdft(dsp_struct *in)
{
    return real_forward(in, 0);
}

int dspi_irfft(dsp_struct *in)
{
    if (!valid(in) || !is_power_of_two(2 * (in->points - 1)))
        return -1;
    return real_inverse(in, 2 * (in->points - 1));
}

/* odd tells whether the real signal had an odd number of points. */
int dspi_irdft(dsp_struct *in, int odd)
{
    if (!valid(in))
        return -1;
    return real_inverse(in, 2 * (in->points - 1) + (odd ? 1 : 0));
}

/* result = the first x->points points of the convolution of x with the filter h. */
int dspd_fir(dsp_struct *x, dsp_struct *result, dsp_struct *h, dsp_struct *temp)
{
    int n, k, w;
    double *y;
    (void)temp;
    if (!valid(x) || !valid(h) || result == NULL || x->complex != h->complex)
        return -1;
    w = width(x);
    y = calloc((size_t)x->points * w, sizeof(double));
    if (y == NULL)
        return -1;
    for (n = 0; n < x->points; n++)
    {
        for (k = 0; k < h->points && k <= n; k++)
        {
            const double *a = h->data + k * w, *b = x->data + (n - k) * w;
            if (w == 1)
                y[n] += a[0] * b[0];
            else
            {
                y[2 * n] += a[0] * b[0] - a[1] * b[1];
                y[2 * n + 1] += a[0] * b[1] + a[1] * b[0];
            }
        }
    }
    set_data(result, y, x->points, x->complex);
    return 0;
}

/* The order of Complex.CompareTo: by magnitude, then by phase. */
static int compare_points(const double *a, const double *b, int w)
{
    double ma, mb;
    if (w == 1)
        return (a[0] > b[0]) - (a[0] < b[0]);
    ma = hypot(a[0], a[1]);
    mb = hypot(b[0], b[1]);
    if (ma != mb)
        return (ma > mb) - (ma < mb);
    ma = atan2(a[1], a[0]);
    mb = atan2(b[1], b[0]);
    return (ma > mb) - (ma < mb);
}

static int compare_real(const void *a, const void *b)
{
    return compare_points(a, b, 1);
}

static int compare_complex(const void *a, const void *b)
{
    return compare_points(a, b, 2);
}

int dsps_mean(dsp_struct *data, dsp_struct *result)
{
    int i, c, w;
    double *mean;
    if (!valid(data) || (mean = one_value(result, data->complex)) == NULL)
        return -1;
    w = width(data);
    for (i = 0; i < data->points; i++)
        for (c = 0; c < w; c++)
            mean[c] += data->data[i * w + c];
    for (c = 0; c < w; c++)
        mean[c] /= data->points;
    return 0;
}

/* The middle point in sorted order, or the mean of the two middle points. */
int dsps_median(dsp_struct *data, dsp_struct *result)
{
    int c, w, n;
    double *sorted, *median;
    if (!valid(data))
        return -1;
    w = width(data);
    n = data->points;
    sorted = malloc(sizeof(double) * n * w);
    if (sorted == NULL)
        return -1;
    memcpy(sorted, data->data, sizeof(double) * n * w);
    qsort(sorted, n, sizeof(double) * w, w == 1 ? compare_real : compare_complex);
    median = one_value(result, data->complex);
    if (median != NULL)
        for (c = 0; c < w; c++)
            median[c] = (sorted[(n - 1) / 2 * w + c] + sorted[n / 2 * w + c]) / 2;
    free(sorted);
    return median != NULL ? 0 : -1;
}

static int extreme(dsp_struct *data, dsp_struct *result, int sign)
{
    int i, w, best = 0;
    double *value;
    if (!valid(data) || (value = one_value(result, data->complex)) == NULL)
        return -1;
    w = width(data);
    for (i = 1; i < data->points; i++)
        if (sign * compare_points(data->data + i * w, data->data + best * w, w) > 0)
            best = i;
    memcpy(value, data->data + best * w, sizeof(double) * w);
    return 0;
}

int dsps_min(dsp_struct *data, dsp_struct *result)
{
    return extreme(data, result, -1);
}

int dsps_max(dsp_struct *data, dsp_struct *result)
{
    return extreme(data, result, 1);
}

/* Sum of the squared magnitudes of the points minus center (center may be NULL for 0). */
static double sum_squares(const dsp_struct *data, const double *center)
{
    int i, c, w = width(data);
    double sum = 0;
    for (i = 0; i < data->points; i++)
    {
        for (c = 0; c < w; c++)
        {
            double v = data->data[i * w + c] - (center != NULL ? center[c] : 0);
            sum += v * v;
        }
    }
    return sum;
}

int dsps_rms(dsp_struct *data, dsp_struct *result)
{
    double *rms;
    if (!valid(data) || (rms = one_value(result, 0)) == NULL)
        return -1;
    *rms = sqrt(sum_squares(data, NULL) / data->points);
    return 0;
}

/* The sample variance, over n - 1, of the real values or of the complex points. */
int dsps_samp_var(dsp_struct *data, dsp_struct *result)
{
    dsp_struct mean = { 0 };
    double *variance;
    if (!valid(data) || data->points < 2 || dsps_mean(data, &mean) < 0)
        return -1;
    variance = one_value(result, 0);
    if (variance != NULL)
        *variance = sum_squares(data, mean.data) / (data->points - 1);
    dsp_destroy(&mean);
    return variance != NULL ? 0 : -1;
}

int dsps_samp_stddev(dsp_struct *data, dsp_struct *result)
{
    int ret = dsps_samp_var(data, result);
    if (ret >= 0)
        *result->data = sqrt(*result->data);
    return ret;
}

/* Applies f to every point of real data; Y0 and Y1 refuse non-positive values first. */
static int bessel(dsp_struct *in, double (*f)(double), int positiveOnly)
{
    int i;
    if (!valid(in) || in->complex)
        return -1;
    for (i = 0; positiveOnly && i < in->points; i++)
        if (!(in->data[i] > 0))
            return -1;
    for (i = 0; i < in->points; i++)
        in->data[i] = f(in->data[i]);
    return 0;
}

/* I0(x) = sum over k of ((x / 2)^k / k!)^2; every term is positive, so the sum is accurate. */
static double bessel_i0(double x)
{
    int k;
    double q = x * x / 4, term = 1, sum = 1;
    for (k = 1; k < 2000 && term > sum * 1e-17; k++)
    {
        term *= q / ((double)k * k);
        sum += term;
    }
    return sum;
}

int dspi_besi0(dsp_struct *in)
{
    return bessel(in, bessel_i0, 0);
}

int dspi_besj0(dsp_struct *in)
{
    return bessel(in, j0, 0);
}

int dspi_besj1(dsp_struct *in)
{
    return bessel(in, j1, 0);
}

int dspi_besy0(dsp_struct *in)
{
    return bessel(in, y0, 1);
}

int dspi_besy1(dsp_struct *in)
{
    return bessel(in, y1, 1);
}
